/*
 * A DataGridView text cell that paints two pieces of text, a small brown category line and a bold
 * name line, in place of the cell's own value. It also keeps those texts with the cell when the
 * grid copies it. Category and Kino live in two Label objects that are used only to hold text and
 * are never shown as controls. Clone carries both texts into each copy. Paint draws the border and
 * background, then the two texts. The value and formattedValue arguments are not drawn, so what
 * the cell shows comes only from Category and Kino.
 */
using BRIRIVIO.Constant;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BRIRIVIO
{
    public class TextBoxCell : DataGridViewTextBoxCell
    {
        /** ビジュアルスタイル対応個別コントロール */
        System.Windows.Forms.Label mCategory;   //種類区分
        System.Windows.Forms.Label mKino;       //種類名

        /// <summary>
        /// 既定コンストラクタ
        /// </summary>
        public TextBoxCell()
        {
            //初期設定
            this.mCategory = new Label();
            // A new Label's Text is an empty string, so a cell whose Category and Kino were never
            // set paints no text.
            this.mKino = new Label();
        }

        /// <summary>
        /// 種類区分
        /// </summary>
        public string Category
        {
            get
            {
                return this.mCategory.Text;
            }
            set
            {
                // Setting the text does not repaint the cell by itself; the new text appears the
                // next time the grid paints this cell.
                this.mCategory.Text = value;
            }
        }

        /// <summary>
        /// 種類
        /// </summary>
        public string Kino
        {
            get
            {
                return this.mKino.Text;
            }
            set
            {
                this.mKino.Text = value;
            }
        }



        /// <summary>
        /// 値型
        /// </summary>
        public override Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }
        
        /// <summary>
        /// デフォルト値
        /// </summary>
        public override object DefaultNewRowValue
        {
            get
            {
                // New rows start with an empty string rather than null, which matches the string
                // ValueType above.
                return "";
            }
        }
        
        /// <summary>
        /// 値の設定(同じ値では値変更イベントを起こさない。Monoは同じ値でも起こすため)
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            // Object.Equals also handles null on either side: storing null over null, or "A" over
            // "A", returns false without calling the base method.
            if (Object.Equals(GetValue(rowIndex), value))
            {
                return false;
            }
            return base.SetValue(rowIndex, value);
        }

        /// <summary>
        /// 複製
        /// </summary>
        public override object Clone()
        {
            // The base Clone builds an object of this cell's runtime type, so the cast holds.
            // Category and Kino are copied by hand because the base class does not know about the
            // labels. The grid makes new row cells by cloning the column's CellTemplate, so
            // without these lines those cells would have empty texts.
            TextBoxCell cell = (TextBoxCell)base.Clone();
            cell.Category = this.Category;
            cell.Kino = this.Kino;
            return cell;
        }

        /// <summary>
        /// セル描画イベント
        /// </summary>
        /// <param name="graphics">グラフィックスオブジェクト</param>
        /// <param name="clipBounds">クリップ領域</param>
        /// <param name="cellBounds">文字列セルのサイズ</param>
        /// <param name="rowIndex">行インデックス</param>
        /// <param name="cellState">文字列セルの状態</param>
        /// <param name="value">セルの値</param>
        /// <param name="formattedValue">文字列でフォーマットされた値</param>
        /// <param name="errorText">関連付けられたエラー情報</param>
        /// <param name="cellStyle">文字列セルのスタイル情報</param>
        /// <param name="advancedBorderStyle">文字列セルの境界線</param>
        /// <param name="paintParts">文字列セルに描画すべき部分</param>
        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates cellState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {
            //セル枠描画
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            //描画領域を調整
            Rectangle borders = BorderWidths(advancedBorderStyle);//枠サイズ取得
            // borders.Right and borders.Bottom are the rectangle's edges, so they are the left plus
            // right and the top plus bottom border widths. For a 100 by 30 cell with 1-pixel
            // borders on every side this gives x+1, y+1, 98 by 28.
            Rectangle drawbrounds = new Rectangle(
                cellBounds.Left + borders.Left,
                cellBounds.Top + borders.Top,
                cellBounds.Width - borders.Right,
                cellBounds.Height - borders.Bottom
            ); //描画領域

            //選択背景色 / 非選択背景色
            Color backgroundColor;
            // The selection color is used only when the cell is selected and the caller asked for
            // the selection background; in every other case BackColor is used.
            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected
                && (paintParts & DataGridViewPaintParts.SelectionBackground) == DataGridViewPaintParts.SelectionBackground)
            {
                backgroundColor = cellStyle.SelectionBackColor;
            }
            else
            {
                backgroundColor = cellStyle.BackColor;
            }

            //背景色塗りつぶし
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush bg = new SolidBrush(backgroundColor))
                {
                    // Only the inner rectangle is filled, so the border painted above stays
                    // visible.
                    graphics.FillRectangle(bg, drawbrounds);
                }
            }

            //種類区分 描画
            using (Font categoryFont = new Font(Define.PFontType, 7.0f))
            {
                // The category is placed at the cell's own top-left corner, not the
                // border-adjusted one. It is drawn whatever paintParts says, always in brown, and
                // the font is created and disposed on every paint.
                TextRenderer.DrawText(graphics, this.mCategory.Text, categoryFont, new Point(cellBounds.Left, cellBounds.Top), Color.Brown);
            }

            //種類名 描画
            using (Font kinoFont = new Font(Define.PFontType, 9.0f, FontStyle.Bold))
            {
                // The name uses the inner rectangle moved 5 pixels down, below the category line,
                // and keeps that rectangle's width and height. It is drawn in the style's
                // ForeColor, even when the cell is selected.
                TextRenderer.DrawText(graphics, this.mKino.Text, kinoFont, new Rectangle(drawbrounds.X, drawbrounds.Y + 5, drawbrounds.Width, drawbrounds.Height), cellStyle.ForeColor);
            }
        }
    }
}
