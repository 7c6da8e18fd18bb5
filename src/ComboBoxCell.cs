/*
 * A grid combo-box cell that lets digit and letter keys write a value straight into the cell
 * instead of opening the drop-down, skips value writes that would change nothing, and paints its
 * own content. Painting ignores the cell's Value: it shows one of four bitmaps when Index holds
 * "0" to "3", and otherwise shows the Logic text. Logic lives in a private Label used only to hold
 * text, and Clone carries it to new cells, which is how a column's template text reaches each
 * added row.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using BRIRIVIO.Constant;
using BRIRIVIO.Properties;

namespace BRIRIVIO
{
    public class ComboBoxCell : DataGridViewComboBoxCell
    {
        #region |■クラス フィールド宣言■|

        /// <summary>
        /// Text holder behind Logic; only the Label's Text is read or written here.
        /// </summary>
        private Label mLogic;
        /// <summary>
        /// Chooses the painted bitmap; null or empty means the Logic text is painted instead.
        /// </summary>
        private string mIndex;

        #endregion

        #region |■クラス コンストラクタ宣言■|

        public ComboBoxCell()
        {
            this.mLogic = new Label();
        }

        #endregion

        #region |■プロパティ■|

        // ラッパー Textプロパティ
        public string Logic
        {
            get
            {
                return this.mLogic.Text;
            }
            set
            {
                this.mLogic.Text = value;
            }
        }

        // 行番地 プロパティ
        public string Index
        {
            get
            {
                return mIndex;
            }
            set
            {
                mIndex = value;
            }
        }

        #endregion

        #region |■クラス メソッド宣言■|

        // DataGridViewCellクラスのCloneメソッドをオーバーライド
        // 行を追加したときに呼ばれるので、コピー先に自分が保持する文字列型変数をコピーする
        public override object Clone()
        {
            // base.Clone builds a cell of the runtime type, so the cast holds. Only Logic is
            // copied, so Index on the copy starts null and the copy paints text until Index is
            // set.
            ComboBoxCell dest = (ComboBoxCell)base.Clone();
            dest.Logic = this.Logic;
            return dest;
        }

        // 値の設定(同じ値では値変更イベントを起こさない。Monoは同じ値でも起こすため)
        protected override bool SetValue(int rowIndex, object value)
        {
            // Object.Equals compares boxed values, so writing the int 3 over 3 is skipped, but the
            // string "3" over the int 3 is not, because their types differ.
            if (Object.Equals(GetValue(rowIndex), value))
            {
                return false;
            }
            return base.SetValue(rowIndex, value);
        }

        // キー入力時にコンボボックスを開くか(開かない場合は直接値を入力させるか)の指定を行う
        public override Boolean KeyEntersEditMode(KeyEventArgs e)
        {
            Keys iKey = e.KeyCode;

            // Every key except F2 returns false, which keeps the cell out of edit mode; only F2
            // reaches the base decision.
            switch (iKey)
            {
                case Keys.F2:
                    break;

                // Top-row and keypad digits store the digit as an int, so NumPad7 sets Value to 7.
                case Keys.D0:
                case Keys.NumPad0:
                    this.Value = 0;
                    return false;

                case Keys.D1:
                case Keys.NumPad1:
                    this.Value = 1;
                    return false;

                case Keys.D2:
                case Keys.NumPad2:
                    this.Value = 2;
                    return false;

                case Keys.D3:
                case Keys.NumPad3:
                    this.Value = 3;
                    return false;

                case Keys.D4:
                case Keys.NumPad4:
                    this.Value = 4;
                    return false;

                case Keys.D5:
                case Keys.NumPad5:
                    this.Value = 5;
                    return false;

                case Keys.D6:
                case Keys.NumPad6:
                    this.Value = 6;
                    return false;

                case Keys.D7:
                case Keys.NumPad7:
                    this.Value = 7;
                    return false;

                case Keys.D8:
                case Keys.NumPad8:
                    this.Value = 8;
                    return false;

                case Keys.D9:
                case Keys.NumPad9:
                    this.Value = 9;
                    return false;

                // X, C and V are checked apart from other letters so that Ctrl+X, Ctrl+C and
                // Ctrl+V leave the value alone; without Ctrl each stores its key name, such as
                // "X".
                case Keys.X:
                    if ((e.Modifiers & Keys.Control) != Keys.Control)
                        this.Value = e.KeyCode.ToString();
                    return false;

                case Keys.C:
                    if ((e.Modifiers & Keys.Control) != Keys.Control)
                        this.Value = e.KeyCode.ToString();
                    return false;

                case Keys.V:
                    if ((e.Modifiers & Keys.Control) != Keys.Control)
                        this.Value = e.KeyCode.ToString();
                    return false;

                default:
                    // && binds tighter than ||, so this tests two ranges: 65–90 are the keys A to
                    // Z, and 186–226 are the OEM punctuation keys. The stored value is the enum
                    // name, so Keys.A gives "A". Other keys, such as arrows or Enter, change
                    // nothing.
                    if (e.KeyValue >= 65 && e.KeyValue <= 90 || e.KeyValue >= 186 && e.KeyValue <= 226)
                        this.Value = e.KeyCode.ToString();
                    return false;
            }
            return base.KeyEntersEditMode(e);
        }

        // セルを描画する
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds,
                                Int32 rowIndex, DataGridViewElementStates cellState, Object value, Object formattedValue,
                               String errorText, DataGridViewCellStyle cellStyle,
                                DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // Border and background follow paintParts, but the image or text further down is drawn
            // on every call.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                this.PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            //境界線の幅を取得する
            Rectangle BW = this.BorderWidths(advancedBorderStyle);

            //境界線の幅を除いた領域
            Rectangle Bound = new Rectangle(cellBounds.Left + BW.Left,
                cellBounds.Top + BW.Top, cellBounds.Width - BW.Right, cellBounds.Height - BW.Bottom);

            // BW.Right and BW.Bottom add both opposite border widths. A 100×22 cell with 1-px
            // borders therefore gives Bound (1,1,98,20). The selection colour is used only when
            // the cell is selected and the selection background was requested.
            Color backColor;
            if (((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected) &&
                    (paintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
                backColor = cellStyle.SelectionBackColor;
            else
                backColor = cellStyle.BackColor;

            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush cellBackground = new SolidBrush(backColor))
                {
                    graphics.FillRectangle(cellBackground, Bound);
                }
            }

            if (mIndex != "" && mIndex != null)
            {
                Bitmap bp = null;

                // 状態によって画像を変える
                switch (mIndex)
                {
                    case "0":
                        bp = Resources.bJyotai0;
                        break;
                    case "1":
                        bp = Resources.bJyotai1;
                        break;
                    case "2":
                        bp = Resources.bJyotai2;
                        break;
                    case "3":
                        bp = Resources.bJyotai3;
                        break;
                    default:
                        break;
                }
                // White pixels turn transparent so the filled background shows around the picture.
                // Nearest-neighbour keeps the pixel edges sharp when the bitmap is scaled to
                // 20×10.
                bp.MakeTransparent(Color.White);

                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

                // 画像の位置
                Rectangle _r = new Rectangle(Bound.Left + 10, Bound.Top + 7, 20, 10);
                // The picture sits 10 px right of and 7 px below Bound's corner, so a Bound at
                // (1,1) draws at (11,8).
                graphics.DrawImage(bp, _r);
                // Each read of a resource gives a new bitmap, so it is released after drawing.
                bp.Dispose();
            }
            else
            {
                // 文字を表示
                using (Font logicFont = new Font(Define.PFontType, 9, FontStyle.Bold))
                {
                    // The text area keeps Bound's size but starts 5 px lower; the bold font is
                    // created and disposed on each paint.
                    TextRenderer.DrawText(
                                    graphics,
                                    this.mLogic.Text,
                                    logicFont,
                                    new Rectangle(Bound.X, Bound.Y + 5, Bound.Width, Bound.Height),
                                    cellStyle.ForeColor);
                }
            }
        }

        #endregion

    }
}
