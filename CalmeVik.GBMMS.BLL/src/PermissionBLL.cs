/*
 * Business-layer wrapper over PermissionDAL for permission entries. It reads the tree level by
 * level (roots, then children by a parent code) or as a flat list, and offers insert, update and
 * delete. Each method forwards to the DAL and returns its result.
 */
using System.Data;

using CalmeVik.GBMMS.Model;
using CalmeVik.GBMMS.DAL;

namespace CalmeVik.GBMMS.BLL
{
    public class PermissionBLL
    {
        /// <summary>
        /// One DAL instance per BLL object, used by every method.
        /// </summary>
        private PermissionDAL permissionDAL = new PermissionDAL();
        /// <summary>
        /// 获得指定父节点的子节点
        /// </summary>
        /// <param name="preCode"></param>
        /// <returns></returns>
        public DataTable GetPermissionSubItem(string preCode)
        {
            return permissionDAL.GetPermissionSubItem(preCode);
        }
        /// <summary>
        /// Root entries come from here. Passing a root's code to GetPermissionSubItem then gives
        /// the next level down, which lets a caller build the tree one level at a time.
        /// </summary>
        public DataTable GetPermissionRoot()
        {
            return permissionDAL.GetPermissionRoot();
        }

        public DataTable GetPermission()
        {
            return permissionDAL.GetPermission();
        }

        /// <summary>
        /// The single-entry lookup takes the code as an int, while Delete takes it as a string.
        /// Callers convert between the two.
        /// </summary>
        public DataTable GetPermission(int Code)
        {
            return permissionDAL.GetPermission(Code);
        }

        public int Insert(Permission permission)
        {
            return permissionDAL.Insert(permission);
        }

        public int Update(Permission permission)
        {
            return permissionDAL.Update(permission);
        }

        public int Delete()
        {
            return permissionDAL.Delete();
        }

        public int Delete(string code)
        {
            return permissionDAL.Delete(code);
        }
    }
}
