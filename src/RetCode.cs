/*
 * Defines internal result codes where zero is success, 1 to 3 are specific STP file errors, and -1
 * covers everything else.
 */
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace BRIRIVIO
{
    internal enum RetCode
    {
        OK = 0,         // 初始化成功
        STP_FILE_EXTS_ERR = 1,          // STP文件扩展名错误
        STP_FILE_SIZE_ERR = 2,          // STP文件大小错误
        STP_FILE_ReadWrite_ERR = 3,         // STP文件读写错误
        NG = -1         // 其他       
    }
}
