/*
 * Declares two enums that choose a dialog's button set and its message kind.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace BRIRIVIO
{
    public enum MessageButton
    {
        OKOnly,
        OKCancel,
        YesNoCancel,
    };
    public enum MessageType
    {
        Error,
        Warning,
        Check
    }
}
