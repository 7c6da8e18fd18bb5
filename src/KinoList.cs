/*
 * Builds, on first use, two TreeViews of selectable entries (output and input) from outKino.xml
 * and inKino.xml in the application's startup folder, then answers lookups against them. Each
 * top-level node is a category whose Tag holds its group value, and each child holds an entry's
 * value in Tag and its name in Name. A numeric code is the group value shifted left 16 bits plus
 * the entry value; GetCategoryName and GetKinoName split a code back apart the same way. COUNT
 * entries also store a min/max pair per name for GetMin and GetMax.
 */
using BRIRIVIO.Constant;
using BRIRIVIO.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static BRIRIVIO.Util.Convert;
namespace BRIRIVIO
{
    /// <summary>
    /// 機能処理リスト管理クラス
    /// </summary>
    class KinoList
    {
        #region デザインパターン

        /// <summary>
        /// インスタンス
        /// </summary>
        private static KinoList mInstance = null;

        #endregion

        #region フィールド定義

        /// <summary>
        /// 機能処理リスト
        /// </summary>
        private TreeView[] mKinoList = null;

        /// <summary>
        /// 数値に最小と最大
        /// </summary>
        private Dictionary<string, string>[] mMinMax = null;

        #endregion

        #region メソッド定義

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private KinoList()
        {
            // Both arrays are indexed by casting InOut to int, so every InOut value passed to this
            // class must be 0 or 1.
            mKinoList = new TreeView[2];
            mMinMax = new Dictionary<string, string>[2];

            // 入出力インスタンス化
            for (int inOut = 0; inOut < 2; inOut++)
            {
                // Each list gets its own Font. The category and entry nodes below also set a
                // NodeFont of their own.
                mKinoList[inOut] = new TreeView
                {
                    Font = new System.Drawing.Font(BRIRIVIO.Constant.Define.FontType, 9)
                };
                // Filled only by COUNT sections in create. Each key is an entry name and each
                // value is "min,max"; for example, min 1 and max 999 are stored as "1,999".
                mMinMax[inOut] = new Dictionary<string, string>();
            }

            // XML読込
            XmlManager tXmlMan = new XmlManager();
            // Counts the sections that create reports as null (one per missing section). This
            // count decides whether the error message is shown.
            int tError = 0;

            // outKino作成
            Object tXmlData = new OutKino();
            // The object passed by ref is typed as OutKino, and the casts below assume it is still
            // an OutKino after the read.
            tXmlMan.ReadXmlData(
                ref tXmlData,
                System.IO.Path.Combine(Application.StartupPath, "outKino.xml")
            );

            // outKino追加
            tError += create(InOut.Output, ((OutKino)tXmlData).IN);
            // The order of these calls sets the order of the category nodes in the output tree.
            tError += create(InOut.Output, ((OutKino)tXmlData).OUT);
            tError += create(InOut.Output, ((OutKino)tXmlData).RGST);
            tError += create(InOut.Output, ((OutKino)tXmlData).COUNT);
            tError += create(InOut.Output, ((OutKino)tXmlData).JMP);
            tError += create(InOut.Output, ((OutKino)tXmlData).SUB);
            tError += create(InOut.Output, ((OutKino)tXmlData).CALL);
            tError += create(InOut.Output, ((OutKino)tXmlData).RETURN);

            // inKino作成
            tXmlData = new InKino();
            tXmlMan.ReadXmlData(
                ref tXmlData,
                System.IO.Path.Combine(Application.StartupPath, "inKino.xml")
            );

            // inKino追加
            tError += create(InOut.Input, ((InKino)tXmlData).IN);
            // Input sections use a different set of titles from output: OUT_S, STEP, ALL and MODE
            // instead of JMP, SUB, CALL and RETURN.
            tError += create(InOut.Input, ((InKino)tXmlData).OUT_S);
            tError += create(InOut.Input, ((InKino)tXmlData).RGST);
            tError += create(InOut.Input, ((InKino)tXmlData).COUNT);
            tError += create(InOut.Input, ((InKino)tXmlData).STEP);
            tError += create(InOut.Input, ((InKino)tXmlData).OUT);
            tError += create(InOut.Input, ((InKino)tXmlData).ALL);
            tError += create(InOut.Input, ((InKino)tXmlData).MODE);

            
            // エラー
            if (tError != 0)
            {
                // Only one message is shown, however many sections were missing. The sections that
                // were found stay in the lists.
                MessageBox.Show(Resources.T_Msg_Error056, Resources.T_NXStep);
            }
        }

        /// <summary>
        /// 作成
        /// </summary>
        /// <param name="pInOut">入出力</param>
        /// <param name="pKinoList">XMLデータ</param>
        /// <returns>エラー数</returns>
        private int create(InOut pInOut, Kino pKinoList)
        {
            int tError = 0;
            // Upper bound on the child index. The loop below stops once the index is greater than
            // this value.
            int tMaxCtnt = 0;

            // 機能処理の最大数
            if (pKinoList != null && ("IN" == pKinoList.title || "OUT" == pKinoList.title || "OUT_S" == pKinoList.title))
            {
                // For these titles the limit is 192, so indices 0 through 192 are added.
                tMaxCtnt = 192;
            }
            else if (pKinoList != null && ("RGST" == pKinoList.title || "COUNT" == pKinoList.title || "SUB" == pKinoList.title || "MODE" == pKinoList.title))
            {
                tMaxCtnt = 128;
            }
            
            // XMLから機能リスト作成
            if (pKinoList != null)
            {

                // 機能リストnode追加
                int tInout = (int)pInOut;
                // SelectedNode serves as the cursor for the node just added, so each call leaves
                // the last category selected in the TreeView. The category keeps groupVal in Tag,
                // and GetCateValue and GetKinoValue later shift that value left 16 bits.
                mKinoList[tInout].SelectedNode = mKinoList[tInout].Nodes.Add(pKinoList.title);
                mKinoList[tInout].SelectedNode.Tag = pKinoList.groupVal;
                mKinoList[tInout].SelectedNode.Name = pKinoList.title;
                mKinoList[tInout].SelectedNode.NodeFont = new System.Drawing.Font(BRIRIVIO.Constant.Define.FontType, 9);
                // If the requested family does not exist, the resolved Font reports a different
                // Name, and the node falls back to Courier New so that the space-padded columns
                // still line up.
                if (BRIRIVIO.Constant.Define.FontType != mKinoList[tInout].SelectedNode.NodeFont.Name)
                {
                    mKinoList[tInout].SelectedNode.NodeFont = new System.Drawing.Font("Courier New", 9);
                }
                // 入力JMPとOUTPUT JMP,CALL,STEPは 配置してから代入(追加関数で追加)
                if ("JMP" == pKinoList.title || "CALL" == pKinoList.title || "STEP" == pKinoList.title)
                {
                    // JMP, CALL and STEP categories get a single placeholder child instead of one
                    // child per XML entry. Nodes.Add(key, text) sets the child's Name to the
                    // section title and its text to the click-for-step-number resource.
                    TreeNode tNode = mKinoList[tInout].SelectedNode.Nodes.Add(
                        pKinoList.title, Resources.T_ClickStepNoInput);
                    tNode.Tag = pKinoList.kinoVal;
                }
                else
                {
                    // 機能処理ごと追加
                    for (int j = 0; j < pKinoList.kino.Count; j++)
                    {
                        // For example, with the RGST limit of 128 the loop stops at index 129, so
                        // entries 0 through 128 are added.
                        if (tMaxCtnt < j)
                        {
                            break;
                        }

                        // 説明
                        string tAdvice = "";

                        // 説明
                        tAdvice = pKinoList.kinoEnAdvice[j];

                        // 機能処理追加
                        TreeNode tChildNode =
                            mKinoList[tInout].SelectedNode.Nodes.Add(pKinoList.kinoVal[j],
                            pKinoList.kino[j] + "".PadLeft(8 - pKinoList.kino[j].Length) + tAdvice);
                        // Entry text is the name padded with spaces to 8 characters, then the
                        // advice text. For example, "ABC" becomes "ABC" followed by five spaces
                        // and the advice. A name longer than 8 characters gives a negative PadLeft
                        // width, which throws.
                        tChildNode.NodeFont = new System.Drawing.Font(BRIRIVIO.Constant.Define.FontType, 9);
                        if (BRIRIVIO.Constant.Define.FontType != tChildNode.NodeFont.Name)
                        {
                            tChildNode.NodeFont = new System.Drawing.Font("Courier New", 9);
                        }
                        // Tag keeps the raw entry value string, which GetKinoValue and GetKinoName
                        // convert with Hex2Dec. Name keeps the bare entry name, which GetKinoValue
                        // matches against.
                        tChildNode.Tag = pKinoList.kinoVal[j];
                        tChildNode.Name = pKinoList.kino[j];

                        // COUNTの場合は最小と最大を設定
                        if ("COUNT" == pKinoList.title)
                        {
                            // Dictionary.Add throws if the same COUNT entry name appears twice
                            // within one direction. kinoMin and kinoMax must have at least as many
                            // items as kino.
                            mMinMax[tInout].Add(pKinoList.kino[j], pKinoList.kinoMin[j] + "," + pKinoList.kinoMax[j]);
                        }
                    }
                }
            }
            // XMLデータがNullだった場合
            else
            {
                // A missing section adds no node, so later lookups for that category return -1,
                // null or an empty string.
                tError = 1;
            }

            return tError;
        }
        
        /// <summary>
        /// インスタンス取得
        /// </summary>
        /// <returns>インスタンス</returns>
        public static KinoList GetInstance()
        {
            // Lazy creation: the first caller triggers the XML reads and any error message box.
            if(null == mInstance)
                mInstance = new KinoList();
            
            return mInstance;
        }

        /// <summary>
        /// 機能処理リスト取得
        /// </summary>
        /// <param name="pInOut">入出力</param>
        /// <returns>機能処理リスト(指定)データ</returns>
        public TreeView GetKinoList(InOut pInOut)
        {
            // Returns the shared TreeView itself. Callers that add nodes or change the selection
            // change what every other lookup sees.
            return mKinoList[(int)pInOut];
        }

        /// <summary>
        /// 機能処理最小取得
        /// </summary>
        /// <param name="pInOut">入出力</param>
        /// <param name="pKey">機能名称</param>
        /// <returns>最小値</returns>
        public int GetMin(InOut pInOut, string pKey)
        {
            int tInout = (int)pInOut;
            int tMin = 0;
            // Missing keys and unparsable minimums both give 0.
            if (mMinMax[tInout].ContainsKey(pKey))
            {
                // Takes the text before the first comma of the stored "min,max" string.
                if (!int.TryParse(mMinMax[tInout][pKey].Split(',')[0], out tMin))
                {
                    tMin = 0;
                }
            }
            else
            {
                tMin = 0;
            }
            return tMin;
        }

        /// <summary>
        /// 機能処理最大取得
        /// </summary>
        /// <param name="pInOut">入出力</param>
        /// <param name="pKey">機能名称</param>
        /// <returns>最大値</returns>
        public int GetMax(InOut pInOut, string pKey)
        {
            int tInout = (int)pInOut;
            // A name with no COUNT entry defaults to 65000. A stored maximum that fails to parse
            // gives 0, not 65000.
            int tMax = 65000;
            if (mMinMax[tInout].ContainsKey(pKey))
            {
                // Takes the text after the first comma. The stored string always contains one
                // comma because create builds it that way.
                if (!int.TryParse(mMinMax[tInout][pKey].Split(',')[1], out tMax))
                {
                    tMax = 0;
                }
            }
            else
            {
                tMax = 65000;
            }
            return tMax;
        }

        /// <summary>
        /// 機能処理リスト取得
        /// </summary>
        /// <param name="pInOut">入出力</param>
        /// <param name="pCategoryName">カテゴリー名称</param>
        /// <returns>機能処理リスト</returns>
        public TreeNode GetKinoList(InOut pInOut, string pCategoryName)
        {
            int tInout = (int)pInOut;

            // Matches the category's Text (its title) and returns the first match, or null if none
            // matches.
            foreach (System.Windows.Forms.TreeNode tSubTree in mKinoList[tInout].Nodes)
            {
                // 見つかったら
                if (pCategoryName == tSubTree.Text)
                {
                    return tSubTree;
                }
            }

            return null;
        }

        /// <summary>
        /// カテゴリー値
        /// </summary>
        /// <param name="pInOut">入出力</param>
        /// <param name="pKey">カテゴリー名称</param>
        /// <returns>カテゴリー値</returns>
        public int GetCateValue(InOut pInOut, string pKey)
        {
            int tInout = (int)pInOut;

            // For example, if Hex2Dec of a matching category's Tag gives 3, the result is 3 << 16
            // = 196608. Returns -1 if no category matches.
            foreach (TreeNode tsNode in mKinoList[tInout].Nodes)
            {

                // カテゴリー名称が同じ場合
                if (tsNode.Text == pKey)
                {
                    // グループ値を左に16ビットシフトして返す
                    return (Hex2Dec(tsNode.Tag.ToString()) << 16);
                }
            }

            // データが存在しない場合は-1
            return -1;
        }

        /// <summary>
        /// 機能処理値取得
        /// </summary>
        /// <param name="pInOut">入出力</param>
        /// <param name="pKey">機能処理名称</param>
        /// <returns>機能処理値</returns>
        public int GetKinoValue(InOut pInOut, string pKey)
        {
            int tInout = (int)pInOut;

            // Searches every category in order and returns the first child whose Name matches. A
            // name that exists in two categories always resolves to the earlier one.
            foreach (TreeNode tsNode in mKinoList[tInout].Nodes)
            {
                foreach (TreeNode tKinoNode in tsNode.Nodes)
                {

                    string tNodeKey = tKinoNode.Name;

                    // ToUpper also turns a lowercase θ into Θ, so the Replace puts θ back while
                    // the other letters stay uppercase. For example, "θx" is matched as "θX". Keys
                    // without theta are compared as given and also fully uppercased.
                    if (pKey.Contains("θ") || pKey.Contains("Θ"))
                    {
                        // 機能処理名称が同じ場合(theta＝θ, Theta=Θ)
                        if (tNodeKey == pKey || tNodeKey == pKey.ToUpper().Replace("Θ", "θ"))
                        {
                            // 機能処理グループ値を左に16ビットシフトして、
                            int tTmp = (Hex2Dec(tsNode.Tag.ToString()) << 16);
                            // 機能処理値を取得する
                            int tTmp2 = Hex2Dec(tKinoNode.Tag.ToString());

                            // 合計して返す
                            return tTmp + tTmp2;
                        }
                    }
                    else
                    {
                        // 機能処理名称が同じ場合
                        if (tNodeKey == pKey || tNodeKey == pKey.ToUpper())
                        {
                            // 機能処理グループ値を左に16ビットシフトして、
                            int tTmp = (Hex2Dec(tsNode.Tag.ToString()) << 16);
                            // 機能処理値を取得する
                            int tTmp2 = Hex2Dec(tKinoNode.Tag.ToString());

                            // 合計して返す
                            return tTmp + tTmp2;
                        }
                    }

                }
            }

            // データが存在しない場合は-1
            return -1;
        }

        /// <summary>
        /// カテゴリ名称取得
        /// </summary>
        /// <param name="pInOut">入出力</param>
        /// <param name="pValue">機能処理値</param>
        /// <returns>カテゴリ名称</returns>
        public string GetCategoryName(InOut pInOut, int pValue)
        {
            int tInout = (int)pInOut;

            // 機能処理値を右に16ビットシフトしてグループ値を取り出す
            int tTmpValue = (pValue >> 16) & 0xFFFF;

            // The group value is read from bits 16 to 31 of the code; for example, 0x00030005
            // gives 3. The loop does not stop at a match, so the last category with that group
            // value wins. An empty string is returned when none match.
            string tCategoryName = "";

            // 機能処理リストから検索
            foreach (TreeNode tKinoRecod in mKinoList[tInout].Nodes)
            {
                // Each category Tag is converted here on every call. A category without a Tag
                // would throw at ToString.
                int ktmpValue = Hex2Dec(tKinoRecod.Tag.ToString());

                // グループ値が同じ場合
                if (ktmpValue == tTmpValue)
                {
                    tCategoryName = tKinoRecod.Text;
                }
            }

            // カテゴリ名称を返す
            return tCategoryName;
        }

        /// <summary>
        /// 機能名称取得
        /// </summary>
        /// <param name="pInOut">入出力</param>
        /// <param name="pValue">機能処理値</param>
        /// <returns>機能名称</returns>
        public string GetKinoName(InOut pInOut, int pValue)
        {
            int tInout = (int)pInOut;

            // Both the category and the entry are found from the one code: the high 16 bits give
            // the category and the low 16 bits give the entry value.
            string tCategoryName = GetCategoryName(pInOut, pValue);

            // 機能処理アドレス
            int tAddrMask = pValue & 0xFFFF;

            // Stays empty if the category is not found or no child in it has the low-16-bit value.
            string tKinoName = "";

            switch (tCategoryName)
            {
                // JMPの場合
                case "JMP":
                    // Jump-type names are built from the low 16 bits instead of looked up, using a
                    // 1-based number padded to three digits: a value of 4 gives "L005", and 1234
                    // gives "L1235".
                    tKinoName = "L" + (tAddrMask + 1).ToString().PadLeft(3, '0');
                    break;

                // CALLの場合
                case "CALL":
                    tKinoName = "C" + (tAddrMask + 1).ToString().PadLeft(3, '0');
                    break;

                // STEPの場合
                case "STEP":
                    tKinoName = "S" + (tAddrMask + 1).ToString().PadLeft(3, '0');
                    break;
                // それ以外は機能処理リストから取得
                default:
                    // 機能処理リストから検索
                    foreach (TreeNode tKinoRecord in mKinoList[tInout].Nodes)
                    {
                        // カテゴリ名称で比較する
                        if (tCategoryName == tKinoRecord.Text)
                        {
                            // カテゴリをさがして、カテゴリあったら、その中から機能値が一致した機能名称を
                            // 取得する
                            foreach (TreeNode tKinoNode in tKinoRecord.Nodes)
                            {
                                // アドレスと等しい検索
                                int tmpValue = Hex2Dec(tKinoNode.Tag.ToString());

                                // カテゴリのアドレスに機能がいたら、ヒット。機能名称ゲット
                                if (tmpValue == tAddrMask)
                                {
                                    // Child text is the name padded with spaces followed by the
                                    // advice, so the part before the first space is the bare name.
                                    // The break leaves only the inner loop; the outer loop keeps
                                    // scanning the remaining categories.
                                    tKinoName = tKinoNode.Text.Split(' ')[0];
                                    break;
                                }
                            }
                        }
                    }
                    break;
            }

            // The returned name can be fed back to GetKinoValue for non-jump categories, as long
            // as the entry name contains no spaces.
            return tKinoName;
        }

        #endregion

    }
}
