/*
 * A text column whose cells must be TextBoxCell objects. The column's Category and Kino read and
 * write the template cell. New rows clone that template, so texts set on the column before rows
 * are added carry into the new cells. Changing them later changes only the template, not cells
 * that already exist.
 */
using System;
using System.Windows.Forms;

namespace BRIRIVIO
{
    /// <summary>
    /// 種類追加画面を拡張する
    /// </summary>
    class TextBoxColumn: DataGridViewTextBoxColumn
    {
        /// <summary>
        /// 既定コンストラクタ
        /// </summary>
        public TextBoxColumn()
        {
            this.CellTemplate = new TextBoxCell();
        }

        /// <summary>
        /// セルテンプレート
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Any other cell type is refused, and null is refused too because null is not a
                // TextBoxCell. This keeps the casts in Category and Kino valid.
                if (!(value is TextBoxCell))
                {
                    throw new System.InvalidCastException("TextBoxCellオブジェクトを指定してください。");
                }
                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// 種類区分
        /// </summary>
        public string Category
        {
            get
            {
                TextBoxCell cell = (TextBoxCell)this.CellTemplate;
                return cell.Category;
            }
            set
            {
                TextBoxCell cell = (TextBoxCell)this.CellTemplate;
                cell.Category = value;
            }
        }

        /// <summary>
        /// 種類
        /// </summary>
        public string Kino
        {
            get
            {
                TextBoxCell cell = (TextBoxCell)this.CellTemplate;
                return cell.Kino;
            }
            set
            {
                TextBoxCell cell = (TextBoxCell)this.CellTemplate;
                cell.Kino = value;
            }
        }
    }
}
