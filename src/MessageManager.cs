/*
 * Maps numeric message codes to text, mostly taken from resource strings, and shows the text in a
 * message box. The box's icon, title and code prefix follow the message type, and its buttons
 * follow the button choice. The constructor fills one dictionary for the object's lifetime;
 * GetErrorMessage reads it, and both ShowErrorMessageBox overloads read it while building their
 * text. A code not in the table makes any of these readers throw KeyNotFoundException before a box
 * appears. Type and code are passed separately, so nothing ties a code range to a box style.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BRIRIVIO.Properties;


namespace BRIRIVIO
{
    public class MessageManager
    {

        /// <summary>
        /// Keys are message codes and values are the text shown under the code line; the table is
        /// filled once in the constructor and not changed afterwards.
        /// </summary>
        private Dictionary<int, string> dctErrorMessageDictionary;

        public MessageManager()
        {
            // Add throws ArgumentException on a repeated key, so a code entered twice fails when
            // the object is built rather than when the message is shown.
            this.dctErrorMessageDictionary = new Dictionary<int, string>();

            // ■ Errorメッセージ ■

            // 1～99番台が不具合区分のメッセージ
            this.dctErrorMessageDictionary.Add(1, Resources.T_Msg_Error001);
            this.dctErrorMessageDictionary.Add(2, Resources.T_Msg_Error002);
            this.dctErrorMessageDictionary.Add(3, Resources.T_Msg_Error003);
            this.dctErrorMessageDictionary.Add(4, Resources.T_Msg_Error004);
            this.dctErrorMessageDictionary.Add(5, Resources.T_Msg_Error005);
            this.dctErrorMessageDictionary.Add(6, Resources.T_Msg_Error006);
            this.dctErrorMessageDictionary.Add(7, Resources.T_Msg_Error007);
            this.dctErrorMessageDictionary.Add(8, Resources.T_Msg_Error008);
            this.dctErrorMessageDictionary.Add(9, Resources.T_Msg_Error009);
            this.dctErrorMessageDictionary.Add(10, Resources.T_Msg_Error010);
            this.dctErrorMessageDictionary.Add(11, Resources.T_Msg_Error011);
            this.dctErrorMessageDictionary.Add(12, Resources.T_Msg_Error012);
            this.dctErrorMessageDictionary.Add(13, Resources.T_Msg_Error013);
            this.dctErrorMessageDictionary.Add(14, Resources.T_Msg_Error014);
            this.dctErrorMessageDictionary.Add(15, Resources.T_Msg_Error015);
            this.dctErrorMessageDictionary.Add(16, Resources.T_Msg_Error016);
            this.dctErrorMessageDictionary.Add(17, Resources.T_Msg_Error017);
            this.dctErrorMessageDictionary.Add(18, Resources.T_Msg_Error018);
            this.dctErrorMessageDictionary.Add(19, Resources.T_Msg_Error019);
            this.dctErrorMessageDictionary.Add(20, Resources.T_Msg_Error020);
            // Codes 21, 23 and 24 have no entry, so asking for them throws.
            this.dctErrorMessageDictionary.Add(22, Resources.T_Msg_Error022);
            this.dctErrorMessageDictionary.Add(25, Resources.T_Msg_Error025);
            this.dctErrorMessageDictionary.Add(26, Resources.T_Msg_Error026);
            this.dctErrorMessageDictionary.Add(27, Resources.T_Msg_Error027);
            this.dctErrorMessageDictionary.Add(28, Resources.T_Msg_Error028);
            this.dctErrorMessageDictionary.Add(29, Resources.T_Msg_Error029);
            this.dctErrorMessageDictionary.Add(30, Resources.T_Msg_Error030);
            this.dctErrorMessageDictionary.Add(31, Resources.T_Msg_Error031);
            this.dctErrorMessageDictionary.Add(32, Resources.T_Msg_Error032);
            this.dctErrorMessageDictionary.Add(33, Resources.T_Msg_Error033);
            this.dctErrorMessageDictionary.Add(34, Resources.T_Msg_Error034);
            this.dctErrorMessageDictionary.Add(35, Resources.T_Msg_Error035);
            this.dctErrorMessageDictionary.Add(36, Resources.T_Msg_Error036);
            this.dctErrorMessageDictionary.Add(37, Resources.T_Msg_Error037);
            this.dctErrorMessageDictionary.Add(38, Resources.T_Msg_Error038);
            this.dctErrorMessageDictionary.Add(39, Resources.T_Msg_Error039);
            this.dctErrorMessageDictionary.Add(40, Resources.T_Msg_Error040);
            this.dctErrorMessageDictionary.Add(41, Resources.T_Msg_Error041);
            this.dctErrorMessageDictionary.Add(42, Resources.T_Msg_Error042);
            this.dctErrorMessageDictionary.Add(43, Resources.T_Msg_Error043);
            this.dctErrorMessageDictionary.Add(44, Resources.T_Msg_Error044);
            this.dctErrorMessageDictionary.Add(45, Resources.T_Msg_Error045);
            this.dctErrorMessageDictionary.Add(46, Resources.T_Msg_Error046);
            this.dctErrorMessageDictionary.Add(47, Resources.T_Msg_Error047);
            this.dctErrorMessageDictionary.Add(48, Resources.T_Msg_Error048);
            this.dctErrorMessageDictionary.Add(49, Resources.T_Msg_Error049);
            this.dctErrorMessageDictionary.Add(50, Resources.T_Msg_Error050);
            this.dctErrorMessageDictionary.Add(51, Resources.T_Msg_Error051);
            this.dctErrorMessageDictionary.Add(52, Resources.T_Msg_Error052);
            this.dctErrorMessageDictionary.Add(53, Resources.T_Msg_Error053);
            this.dctErrorMessageDictionary.Add(54, Resources.T_Msg_Error054);
            this.dctErrorMessageDictionary.Add(55, Resources.T_Msg_Error055);
            this.dctErrorMessageDictionary.Add(56, Resources.T_Msg_Error056);
            this.dctErrorMessageDictionary.Add(57, Resources.T_Msg_Error057);
            this.dctErrorMessageDictionary.Add(58, Resources.T_Msg_Error058);
            this.dctErrorMessageDictionary.Add(59, Resources.T_Msg_Error059);
            this.dctErrorMessageDictionary.Add(60, Resources.T_Msg_Error060);
            this.dctErrorMessageDictionary.Add(61, Resources.T_Msg_Error061);
            this.dctErrorMessageDictionary.Add(62, Resources.T_Msg_Error062);
            this.dctErrorMessageDictionary.Add(63, Resources.T_Msg_Error063);
            this.dctErrorMessageDictionary.Add(64, Resources.T_Msg_Error064);
            this.dctErrorMessageDictionary.Add(65, Resources.T_Msg_Error065);
            this.dctErrorMessageDictionary.Add(66, Resources.T_Msg_Error066);
            this.dctErrorMessageDictionary.Add(67, Resources.T_Msg_Error067);
            this.dctErrorMessageDictionary.Add(68, Resources.T_Msg_Error068);
            this.dctErrorMessageDictionary.Add(69, Resources.T_Msg_Error069);
            this.dctErrorMessageDictionary.Add(70, Resources.T_Msg_Error070);
            this.dctErrorMessageDictionary.Add(71, Resources.T_Msg_Error071);
            this.dctErrorMessageDictionary.Add(72, Resources.T_Msg_Error072);
            this.dctErrorMessageDictionary.Add(73, Resources.T_Msg_Error073);
            this.dctErrorMessageDictionary.Add(74, Resources.T_Msg_Error074);
            this.dctErrorMessageDictionary.Add(75, Resources.T_Msg_Error075);
            this.dctErrorMessageDictionary.Add(76, Resources.T_Msg_Error076);
            this.dctErrorMessageDictionary.Add(77, Resources.T_Msg_Error077);
            this.dctErrorMessageDictionary.Add(78, Resources.T_Msg_Error078);
            this.dctErrorMessageDictionary.Add(79, Resources.T_Msg_Error079);
            this.dctErrorMessageDictionary.Add(80, Resources.T_Msg_Error080);
            this.dctErrorMessageDictionary.Add(81, Resources.T_Msg_Error081);
            this.dctErrorMessageDictionary.Add(82, Resources.T_Msg_Error082);
            this.dctErrorMessageDictionary.Add(83, Resources.T_Msg_Error083);
            this.dctErrorMessageDictionary.Add(84, Resources.T_Msg_Error084);
            this.dctErrorMessageDictionary.Add(85, Resources.T_Msg_Error085);
            this.dctErrorMessageDictionary.Add(86, Resources.T_Msg_Error086);
            this.dctErrorMessageDictionary.Add(87, Resources.T_Msg_Error087);
            this.dctErrorMessageDictionary.Add(88, Resources.T_Msg_Error088);

            // 301番台が警告区分のメッセージ
            this.dctErrorMessageDictionary.Add(301, Resources.T_Msg_Caution301);
            this.dctErrorMessageDictionary.Add(302, Resources.T_Msg_Caution302);
            this.dctErrorMessageDictionary.Add(303, Resources.T_Msg_Caution303);
            this.dctErrorMessageDictionary.Add(304, Resources.T_Msg_Caution304);
            this.dctErrorMessageDictionary.Add(305, Resources.T_Msg_Caution305);
            this.dctErrorMessageDictionary.Add(306, Resources.T_Msg_Caution306);

            // Code 1001 holds literal text rather than a resource string, so it does not change
            // with the resource file.
            this.dctErrorMessageDictionary.Add(1001, "パターンを作成できません。\r\n再インストールしてください。");
        }

        /// <summary>
        /// 指定番号のメッセージを返します
        /// </summary>
        public string GetErrorMessage(int pNo)
        {
            // Uses the indexer, so an unknown code throws KeyNotFoundException rather than
            // returning null or empty.
            return this.dctErrorMessageDictionary[pNo];
        }

        /// <summary>
        /// エラーメッセーボックスを表示する。
        /// タイトルは種別によって、エラー、警告になります。
        /// </summary>
        /// <param name="pNo">メッセージのコード番号</param>
        /// <param name="pMessageType">エラー種別</param>
        /// <param name="pBoxType">ボタンのタイプ</param>
        public DialogResult ShowErrorMessageBox(int pNo, MessageType pMessageType, MessageButton pBoxType)
        {
            MessageBoxButtons buttonStyle;
            MessageBoxIcon imageStyle;
            string title;
            string codeNo;

            // Error gets the Hand icon with the error title and prefix, and Warning gets the
            // Exclamation icon with the caution ones. Any other type falls to the Question icon
            // with the confirmation title.
            if (pMessageType == MessageType.Error)
            {
                imageStyle = MessageBoxIcon.Hand;
                title = Resources.T_Msg_ErrorTitle;
                codeNo = Resources.T_Msg_ErrorCodeNo;
            }
            else if (MessageType.Warning == pMessageType)
            {
                imageStyle = MessageBoxIcon.Exclamation;
                title = Resources.T_Msg_CautionTitle;
                codeNo = Resources.T_Msg_CautionCodeNo;
            }
            else
            {
                imageStyle = MessageBoxIcon.Question;
                title = Resources.T_Msg_ConfirmationTitle;
                codeNo = Resources.T_Msg_ConfirmationCodeNo;
            }

            // OKOnly maps to OK and OKCancel to OK/Cancel. Every other value gives Yes/No/Cancel,
            // so the caller then receives Yes, No or Cancel.
            if (pBoxType == MessageButton.OKOnly)
            {
                buttonStyle = MessageBoxButtons.OK;
            }
            else if (MessageButton.OKCancel == pBoxType)
            {
                buttonStyle = MessageBoxButtons.OKCancel;
            }
            else
            {
                buttonStyle = MessageBoxButtons.YesNoCancel;
            }

            // The "000" format pads to at least three digits without cutting longer numbers: code
            // 5 gives "005:", 301 gives "301:" and 1001 gives "1001:", each after the prefix and
            // followed by a line break and the stored text.
            string message = codeNo + pNo.ToString("000") + ":\r\n";
            message += this.dctErrorMessageDictionary[pNo];

            // Blocks until the user closes the box, then returns the pressed button as a
            // DialogResult.
            return MessageBox.Show(message, title, buttonStyle, imageStyle);
        }

        /// <summary>
        /// エラーメッセーボックスを表示する。
        /// タイトルは種別によって、エラー、警告になります。
        /// </summary>
        /// <param name="pNo">メッセージのコード番号</param>
        /// <param name="pMessageType">エラー種別</param>
        /// <param name="pBoxType">ボタンのタイプ</param>
        public DialogResult ShowErrorMessageBox(int pNo, string pAddMsg, MessageType pMessageType, MessageButton pBoxType)
        {
            // Icon, title, prefix and buttons are chosen exactly as in the overload above; this
            // one differs only in the extra text added after the stored message.
            MessageBoxButtons buttonStyle;
            MessageBoxIcon imageStyle;
            string title;
            string codeNo;

            if (pMessageType == MessageType.Error)
            {
                imageStyle = MessageBoxIcon.Hand;
                title = Resources.T_Msg_ErrorTitle;
                codeNo = Resources.T_Msg_ErrorCodeNo;
            }
            else if (MessageType.Warning == pMessageType)
            {
                imageStyle = MessageBoxIcon.Exclamation;
                title = Resources.T_Msg_CautionTitle;
                codeNo = Resources.T_Msg_CautionCodeNo;
            }
            else
            {
                imageStyle = MessageBoxIcon.Question;
                title = Resources.T_Msg_ConfirmationTitle;
                codeNo = Resources.T_Msg_ConfirmationCodeNo;
            }

            if (pBoxType == MessageButton.OKOnly)
            {
                buttonStyle = MessageBoxButtons.OK;
            }
            else if (MessageButton.OKCancel == pBoxType)
            {
                buttonStyle = MessageBoxButtons.OKCancel;
            }
            else
            {
                buttonStyle = MessageBoxButtons.YesNoCancel;
            }

            string message = codeNo + pNo.ToString("000") + ":\r\n";
            // A line break always follows the stored text, so pAddMsg starts on its own line. A
            // null or empty pAddMsg leaves the message ending in that break, since concatenating
            // null adds nothing.
            message = message + this.dctErrorMessageDictionary[pNo] + "\r\n";
            message += pAddMsg;
            return MessageBox.Show(message, title, buttonStyle, imageStyle);
        }
    }
}
