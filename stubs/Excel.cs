// Compile-only stand-in for the Excel interop types that src/Dialog/Print.cs uses, because Excel
// (a host program) and its interop package are not available here. On Windows with Excel the real
// interop assembly replaces it. The types have no behaviour: Print creates Excel through COM, and
// where that is not possible it stops with message 39 before any of these members is called.
// Sheets, Workbooks, _Workbook, _Worksheet and the Xl enums are in
// src/Microsoft/Office/Interop/Excel/BRIRIVIO.cs and are not repeated here.

namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// エクセルのアプリケーション
    /// </summary>
    public interface Application
    {
        /// <summary> ウィンドウの状態 </summary>
        XlWindowState WindowState { get; set; }

        /// <summary> 表示するか </summary>
        bool Visible { get; set; }

        /// <summary> 確認ダイアログを表示するか </summary>
        bool DisplayAlerts { get; set; }

        /// <summary> ブックの一覧 </summary>
        Workbooks Workbooks { get; }

        /// <summary> アクティブなウィンドウ </summary>
        Window ActiveWindow { get; }

        /// <summary>
        /// エクセルを終了する
        /// </summary>
        void Quit();
    }

    /// <summary>
    /// エクセルのウィンドウ
    /// </summary>
    public interface Window
    {
        /// <summary> 枠線を表示するか </summary>
        bool DisplayGridlines { get; set; }
    }

    /// <summary>
    /// ブック (SaveAs, Close は _Workbook にある)
    /// </summary>
    public interface Workbook : _Workbook
    {
        /// <summary> シートの一覧 </summary>
        new TypedSheets Sheets { get; }
    }

    /// <summary>
    /// Sheets that return Worksheet instead of object (Count and PrintPreview come from Sheets).
    /// Against the real interop assembly the object that Sheets.Add and Sheets[] return is seen
    /// as dynamic, so Print.cs assigns it to a Worksheet without a cast; Sheets in BRIRIVIO.cs
    /// returns plain object, so this stand-in gives those two members the Worksheet type.
    /// </summary>
    public interface TypedSheets : Sheets
    {
        /// <summary>
        /// シートを追加する
        /// </summary>
        /// <param name="Before">この前に追加するシート</param>
        /// <param name="After">この後に追加するシート</param>
        /// <param name="Count">追加する数</param>
        /// <param name="Type">シートの種類</param>
        new Worksheet Add([System.Runtime.InteropServices.Optional] object Before, [System.Runtime.InteropServices.Optional] object After, [System.Runtime.InteropServices.Optional] object Count, [System.Runtime.InteropServices.Optional] object Type);

        /// <summary>
        /// 番号または名前で指定したシート
        /// </summary>
        /// <param name="Index">番号または名前</param>
        new Worksheet this[object Index] { get; }
    }

    /// <summary>
    /// ワークシート (Name, Select, Delete, Cells, Rows, Columns, PageSetup, Shapes は _Worksheet にある)
    /// </summary>
    public interface Worksheet : _Worksheet
    {
        /// <summary>
        /// セル範囲 (Range["A1"], Range["A1", "B2"] の形で使う)
        /// The indexer named Range in _Worksheet can only be called as sheet[...] from C# source,
        /// so Print.cs's pWsheet.Range[...] needs this property.
        /// </summary>
        Range Range { get; }
    }

    /// <summary>
    /// セル範囲
    /// </summary>
    public interface Range
    {
        /// <summary>
        /// 行と列で指定したセル、またはアドレスで指定した範囲
        /// </summary>
        /// <param name="RowIndex">行、またはアドレス</param>
        /// <param name="ColumnIndex">列、または終わりのアドレス</param>
        Range this[object RowIndex, [System.Runtime.InteropServices.Optional] object ColumnIndex] { get; }

        /// <summary> 値 </summary>
        object Value2 { get; set; }

        /// <summary> 右隣のセル </summary>
        Range Next { get; }

        /// <summary> 行番号 </summary>
        int Row { get; }

        /// <summary> 左端の位置 </summary>
        object Left { get; }

        /// <summary> 上端の位置 </summary>
        object Top { get; }

        /// <summary> フォント </summary>
        Font Font { get; }

        /// <summary> 塗りつぶし </summary>
        Interior Interior { get; }

        /// <summary> 罫線 </summary>
        Borders Borders { get; }

        /// <summary> 横位置 </summary>
        object HorizontalAlignment { get; set; }

        /// <summary> 縦位置 </summary>
        object VerticalAlignment { get; set; }

        /// <summary> 折り返して表示するか </summary>
        object WrapText { get; set; }

        /// <summary> 表示形式 </summary>
        object NumberFormat { get; set; }

        /// <summary> 行の高さ </summary>
        object RowHeight { get; set; }

        /// <summary> 列の幅 </summary>
        object ColumnWidth { get; set; }

        /// <summary>
        /// 範囲を選択する
        /// </summary>
        object Select();

        /// <summary>
        /// 指定の種類のセルを取得する
        /// </summary>
        /// <param name="Type">セルの種類</param>
        /// <param name="Value">値の種類</param>
        Range SpecialCells(XlCellType Type, [System.Runtime.InteropServices.Optional] object Value);
    }

    /// <summary>
    /// フォント
    /// </summary>
    public interface Font
    {
        /// <summary> サイズ </summary>
        object Size { get; set; }

        /// <summary> 太字 </summary>
        object Bold { get; set; }

        /// <summary> 取り消し線 </summary>
        object Strikethrough { get; set; }

        /// <summary> 色 </summary>
        object Color { get; set; }
    }

    /// <summary>
    /// 塗りつぶし
    /// </summary>
    public interface Interior
    {
        /// <summary> 色 </summary>
        object Color { get; set; }
    }

    /// <summary>
    /// 罫線の一覧
    /// </summary>
    public interface Borders
    {
        /// <summary>
        /// 指定の位置の罫線
        /// </summary>
        /// <param name="Index">罫線の位置</param>
        Border this[XlBordersIndex Index] { get; }
    }

    /// <summary>
    /// 罫線
    /// </summary>
    public interface Border
    {
        /// <summary> 太さ </summary>
        object Weight { get; set; }
    }

    /// <summary>
    /// ページ設定
    /// </summary>
    public interface PageSetup
    {
        /// <summary> 中央のヘッダー </summary>
        string CenterHeader { get; set; }

        /// <summary> 拡大率 (false でページ数に合わせる) </summary>
        object Zoom { get; set; }

        /// <summary> 印刷の向き </summary>
        XlPageOrientation Orientation { get; set; }

        /// <summary> 縦のページ数 </summary>
        object FitToPagesTall { get; set; }

        /// <summary> 横のページ数 </summary>
        object FitToPagesWide { get; set; }
    }

    /// <summary>
    /// 図形の一覧
    /// </summary>
    public interface Shapes
    {
        /// <summary>
        /// 画像を追加する
        /// </summary>
        /// <param name="Filename">画像ファイル名</param>
        /// <param name="LinkToFile">ファイルにリンクするか</param>
        /// <param name="SaveWithDocument">ブックに保存するか</param>
        /// <param name="Left">左端の位置</param>
        /// <param name="Top">上端の位置</param>
        /// <param name="Width">幅</param>
        /// <param name="Height">高さ</param>
        void AddPicture(string Filename, Microsoft.Office.Core.MsoTriState LinkToFile, Microsoft.Office.Core.MsoTriState SaveWithDocument, float Left, float Top, float Width, float Height);
    }

    /// <summary>
    /// 定数
    /// </summary>
    public enum Constants
    {
        /// <summary> 中央揃え </summary>
        xlCenter = -4108,

        /// <summary> 左揃え </summary>
        xlLeft = -4131,
    }
}

namespace Microsoft.Office.Core
{
    /// <summary>
    /// Office の三値
    /// </summary>
    public enum MsoTriState
    {
        /// <summary> 真 </summary>
        msoTrue = -1,

        /// <summary> 偽 </summary>
        msoFalse = 0,
    }
}
