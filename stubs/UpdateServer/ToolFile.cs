// Stand-in for the updater's licence check against the maker's server, which can't be reached:
// CheckServerCode always refuses, so a patch can't be installed from UpdateFrm's button.
using System;

namespace UpdateGBMMS
{
    public class ToolFile
    {
        /// <summary>
        /// 向服务器验证安装的授权:无法验证,总是拒绝
        /// </summary>
        public static void CheckServerCode(string setupPath)
        {
            throw new Exception("无法连接授权服务器，不能验证[" + setupPath + "]的授权，升级已取消！");
        }
    }
}
