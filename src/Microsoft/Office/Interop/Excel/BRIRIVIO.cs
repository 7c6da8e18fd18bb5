/*
 * Declares local COM interop definitions for the parts of Excel this program uses: the sheet and
 * workbook collections, the workbook and worksheet interfaces, and enums whose values are passed
 * to Excel as plain integers. The namespace also holds the program's own enums, event delegates
 * and a table data struct. Each interop type carries TypeIdentifier, so the runtime treats it as
 * the same type as any other definition with the same GUID and name. A typical chain starts at
 * Workbooks.Add, which returns a workbook. Its Sheets property leads to a worksheet, reached
 * through Add or the indexer, and from there to ranges such as Cells, Rows, Columns or the Range
 * indexer.
 */
namespace Microsoft.Office.Interop.Excel
{
    /// <summary>
    /// The sheet collection is bound to its COM interface by the Guid below. TypeIdentifier with no
    /// arguments makes type equivalence match on that GUID plus the full interface name. Deriving
    /// from IEnumerable lets callers walk the sheets with foreach through the COM enumerator.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000208D7-0000-0000-C000-000000000046")]
    public interface Sheets : System.Collections.IEnumerable
    {
        /// <summary>
        /// All four arguments travel as VARIANTs and are optional. A C# caller that omits one sends
        /// a missing value, so Excel applies its own default. LCIDConversion(4) makes the runtime
        /// append a locale ID as a fifth unmanaged argument after Type. The new sheet comes back as
        /// a plain IDispatch object, so the caller must cast it, for example to _Worksheet, before
        /// reading Name or Cells.
        /// </summary>
        [System.Runtime.InteropServices.DispId(181)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
        [System.Runtime.InteropServices.LCIDConversion(4)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        object Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Before, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object After, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Count, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Type);
        
        /// <summary>
        /// Read-only number of sheets in the collection, exposed as a property with no setter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(118)]
        int Count
        {
            [System.Runtime.InteropServices.DispId(118)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// EnableChanges is an optional VARIANT. LCIDConversion(1) inserts the locale ID right
        /// after it as the second unmanaged argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(281)]
        [System.Runtime.InteropServices.LCIDConversion(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void PrintPreview([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object EnableChanges);
        
        /// <summary>
        /// DispId 0 makes this the collection's default member. IndexerName sets the name that
        /// other .NET languages and reflection see for it. Index is a VARIANT, so it can be a
        /// 1-based position such as 1 for the first sheet, or a sheet name string.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        [System.Runtime.InteropServices.DispId(0)]
        object this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Index]
        {
            // The sheet comes back as an untyped IDispatch object, the same as from Add. Code
            // using the result has to cast it to the worksheet interface.
            [System.Runtime.InteropServices.DispId(0)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.IDispatch)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
        
    /// <summary>
    /// DefaultMember names the application's default member "_Default", which is not declared
    /// here because it is not used.
    /// </summary>
    [System.Reflection.DefaultMember("_Default")]
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000208DB-0000-0000-C000-000000000046")]
    public interface Workbooks : System.Collections.IEnumerable
    {
        /// <summary>
        /// Template is optional, and omitting it asks Excel for a new default workbook. The result
        /// is marshalled as an interface pointer typed Workbook, unlike Sheets.Add, which returns
        /// an untyped object. LCIDConversion(1) places the locale ID after Template.
        /// </summary>
        [System.Runtime.InteropServices.DispId(181)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        [System.Runtime.InteropServices.LCIDConversion(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        Workbook Add([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Template);
    }

    /// <summary>
    /// The two-argument TypeIdentifier gives the type library GUID as scope and the full enum name
    /// as identifier; type equivalence matches on both. Values go to Excel as plain integers, so
    /// each must equal Excel's own constant exactly and must not be renumbered.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlBorderWeight")]
    public enum XlBorderWeight
    {
        
        xlHairline = 1,
        
        /// <summary>
        /// xlMedium is negative while the other weights are small positives. Ordering weights by
        /// their numbers therefore puts xlMedium below xlHairline, so never use numeric order to
        /// rank thickness.
        /// </summary>
        xlMedium = -4138,
        
        xlThick = 4,
        
        xlThin = 2,
    }
    
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlBordersIndex")]
    public enum XlBordersIndex
    {
        
        /// <summary>
        /// Together with xlInsideVertical (11), this is the top of the range. A loop meant to touch
        /// every listed border would run from 5 up to and including 12.
        /// </summary>
        xlInsideHorizontal = 12,
        
        xlInsideVertical = 11,
        
        xlDiagonalDown = 5,
        
        xlDiagonalUp = 6,
        
        xlEdgeBottom = 9,
        
        xlEdgeLeft = 7,
        
        xlEdgeRight = 10,
        
        xlEdgeTop = 8,
    }
    
    /// <summary>
    /// The members mix positive values (2, 4, 11, 12) with negative ones (-4123 and -4144 to
    /// -4175). No range check such as value &gt; 0 can validate an XlCellType.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlCellType")]
    public enum XlCellType
    {
        
        xlCellTypeBlanks = 4,
        
        xlCellTypeConstants = 2,
        
        xlCellTypeFormulas = -4123,
        
        /// <summary>
        /// At 11, this sits between the small constants and xlCellTypeVisible (12), so the values
        /// are not grouped by sign or meaning.
        /// </summary>
        xlCellTypeLastCell = 11,
        
        xlCellTypeComments = -4144,
        
        xlCellTypeVisible = 12,
        
        xlCellTypeAllFormatConditions = -4172,
        
        xlCellTypeSameFormatConditions = -4173,
        
        xlCellTypeAllValidation = -4174,
        
        xlCellTypeSameValidation = -4175,
    }
    
    /// <summary>
    /// These are the orientation values Excel accepts. They are the kind of value written through
    /// the PageSetup object that a worksheet exposes.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlPageOrientation")]
    public enum XlPageOrientation
    {
        
        /// <summary>
        /// Landscape is 2 and portrait is 1, so the default value 0 of this enum matches neither
        /// and must not be sent as an orientation.
        /// </summary>
        xlLandscape = 2,
        
        xlPortrait = 1,
    }
    
    /// <summary>
    /// SaveAs takes its AccessMode parameter as this enum instead of a VARIANT, so a value from
    /// here goes straight through as an integer.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveAsAccessMode")]
    public enum XlSaveAsAccessMode
    {
        
        xlExclusive = 3,
        
        /// <summary>
        /// xlNoChange (1) is the DefaultParameterValue on SaveAs's AccessMode, so a caller who
        /// omits that argument sends 1.
        /// </summary>
        xlNoChange = 1,
        
        xlShared = 2,
    }

    /// <summary>
    /// All three states are negative numbers, and the default value 0 of this enum is none of them.
    /// </summary>
    [System.Runtime.InteropServices.TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlWindowState")]
    public enum XlWindowState
    {
        
        xlMaximized = -4137,
        
        xlMinimized = -4140,
        
        xlNormal = -4143,
    }

    /// <summary>
    /// The workbook interface is bound by its Guid and typed for Close, Sheets and SaveAs.
    /// Workbooks.Add returns a Workbook, and this is the interface whose members are called on it.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000208DA-0000-0000-C000-000000000046")]
    public interface _Workbook
    {
        /// <summary>
        /// SaveChanges, Filename and RouteWorkbook are optional VARIANTs, so omitting all three
        /// leaves the choice to Excel's defaults. LCIDConversion(3) appends the locale ID as the
        /// fourth unmanaged argument.
        /// </summary>
        [System.Runtime.InteropServices.DispId(277)]
        [System.Runtime.InteropServices.LCIDConversion(3)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Close([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object SaveChanges, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filename, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object RouteWorkbook);
        
        /// <summary>
        /// The result is typed as the Sheets interface above, so a call such as workbook.Sheets[1]
        /// goes through its default indexer and yields an IDispatch object to cast.
        /// </summary>
        [System.Runtime.InteropServices.DispId(485)]
        Sheets Sheets
        {
            // The getter is marshalled as an interface pointer, so the caller receives the typed
            // Sheets wrapper directly.
            [System.Runtime.InteropServices.DispId(485)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// All twelve arguments except AccessMode are optional VARIANTs, and omitted ones go as
        /// missing values. AccessMode is a typed enum defaulting to xlNoChange. LCIDConversion(12)
        /// places the locale ID after Local, the twelfth argument, as the final unmanaged
        /// parameter.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1925)]
        [System.Runtime.InteropServices.LCIDConversion(12)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void SaveAs([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Filename, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object FileFormat, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Password, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object WriteResPassword, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ReadOnlyRecommended, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object CreateBackup, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.DefaultParameterValue(Microsoft.Office.Interop.Excel.XlSaveAsAccessMode.xlNoChange)] Microsoft.Office.Interop.Excel.XlSaveAsAccessMode AccessMode, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object ConflictResolution, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object AddToMru, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object TextCodepage, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object TextVisualLayout, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Local);
    }

    /// <summary>
    /// The worksheet interface is bound by its Guid. It is the type a caller casts to after getting
    /// an untyped object from Sheets.Add or the Sheets indexer.
    /// </summary>
    [System.Runtime.InteropServices.ComImport]
    [System.Runtime.InteropServices.TypeIdentifier]
    [System.Runtime.InteropServices.Guid("000208D8-0000-0000-C000-000000000046")]
    public interface _Worksheet
    {
        /// <summary>
        /// LCIDConversion(0) means the locale ID is the only unmanaged argument, because the method
        /// declares no parameters of its own.
        /// </summary>
        [System.Runtime.InteropServices.DispId(117)]
        [System.Runtime.InteropServices.LCIDConversion(0)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Delete();
        
        /// <summary>
        /// Sheet name, read and written as a COM BSTR string through DispId 110.
        /// </summary>
        [System.Runtime.InteropServices.DispId(110)]
        string Name
        {
            [System.Runtime.InteropServices.DispId(110)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The setter receives the new name as an input BSTR, marshalled from the .NET string.
            [System.Runtime.InteropServices.DispId(110)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.In]
            [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-only access to the sheet's page settings, returned as a typed PageSetup interface
        /// pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(998)]
        PageSetup PageSetup
        {
            [System.Runtime.InteropServices.DispId(998)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Replace is an optional VARIANT, and omitting it leaves Excel's default selection
        /// behaviour. LCIDConversion(1) puts the locale ID after it.
        /// </summary>
        [System.Runtime.InteropServices.DispId(235)]
        [System.Runtime.InteropServices.LCIDConversion(1)]
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Select([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Replace);
        
        /// <summary>
        /// Read-only Shapes collection for the sheet, returned as a typed interface pointer.
        /// </summary>
        [System.Runtime.InteropServices.DispId(1377)]
        Shapes Shapes
        {
            [System.Runtime.InteropServices.DispId(1377)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns a Range covering the sheet's cells, which callers narrow further through Range
        /// members.
        /// </summary>
        [System.Runtime.InteropServices.DispId(238)]
        Range Cells
        {
            [System.Runtime.InteropServices.DispId(238)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns a Range over the sheet's columns. It is typed Range like Cells and Rows, so the
        /// same Range members apply.
        /// </summary>
        [System.Runtime.InteropServices.DispId(241)]
        Range Columns
        {
            [System.Runtime.InteropServices.DispId(241)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// IndexerName("Range") makes this C# indexer appear as a member named Range under DispId
        /// 197. Cell1 can be an address such as "A1" or "A1:C3". The optional Cell2 gives a second
        /// corner, so sheet["A1", "C3"] names the same block as sheet["A1:C3"].
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Range")]
        [System.Runtime.InteropServices.DispId(197)]
        Range this[[System.Runtime.InteropServices.In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Cell1, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.Optional, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object Cell2]
        {
            // The indexer result is marshalled as a typed Range interface pointer, so no cast is
            // needed, unlike the Sheets indexer.
            [System.Runtime.InteropServices.DispId(197)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// Returns a Range over the sheet's rows, the row counterpart of Columns.
        /// </summary>
        [System.Runtime.InteropServices.DispId(258)]
        Range Rows
        {
            [System.Runtime.InteropServices.DispId(258)]
            [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
        }
    }
}

namespace BRIRIVIO.Constant
{
    /// <summary>
    /// 分類INPUT/OUTPUT
    /// </summary>
    public enum InOut
    {
        /// <summary> なし </summary>
        None = -1,
        /// <summary> OUTPUT</summary>
        Output,
        /// <summary> INPUT </summary>
        Input
    }

    /// <summary>
    /// パスワード/オーサー
    /// </summary>
    public enum PassAuthor
    {
        /// <summary> パスワード </summary>
        PassWord,
        /// <summary> オーサー </summary>
        Author
    }

    /// <summary>
    /// 編集とみなし
    /// </summary>
    public enum OpenType
    {
        /// <summary> 編集 </summary>
        EDIT,
        /// <summary> みなし </summary>
        COMP
    }

    /// <summary>
    /// 表IDRecord保存の形式
    /// </summary>
    public enum SaveType
    {
        /// <summary> OVER </summary>
        OVER,
        /// <summary> NAME </summary>
        NAME,
        /// <summary> TABLE </summary>
        TABLE
    }

    /// <summary>
    /// 置換確認のダイアログの結果
    /// </summary>
    public enum ReplaceRet
    {
        /// <summary> はい </summary>
        YES,
        /// <summary> いいえ </summary>
        NO,
        /// <summary> 全てはい </summary>
        ALL_YES,
        /// <summary> 全ていいえ </summary>
        ALL_NO
    }

    /// <summary>
    /// 処理の結果
    /// </summary>
    public enum Result
    {
        /// <summary> OK </summary>
        OK = 0,
        /// <summary> NG </summary>
        NG = -1
    }
}

namespace BRIRIVIO
{

    /// <summary>
    /// ファイルオープン前イベントのデリゲイド
    /// </summary>
    /// <param name="pOpenType">編集種類(編集/みなし)</param>
    public delegate void FileOpenEventHandler(Constant.OpenType pOpenType);

    /// <summary>
    /// ファイルを保存で起動するイベントのデリゲイト
    /// </summary>
    /// <param name="pSaveType">保存の形式(OverWrite/新規保存/表保存)</param>
    public delegate void SaveStepHandler(Constant.SaveType pSaveType);

    /// <summary>
    /// パルスデータの設定用置換で起動するイベントのデリゲイト
    /// </summary>
    /// <param name="pCategory">カテゴリ</param>
    /// <param name="pKino">機能</param>
    /// <param name="pDirayType">ダイヤ報分類</param>
    /// <param name="pLogic1">ロジック1</param>
    /// <param name="pLogic2">ロジック2</param>
    /// <param name="pDiray1">ダイヤ報伝送ロジック1</param>
    /// <param name="pDiray2">ダイヤ報伝送ロジック2</param>
    public delegate void PulseDataEventHandler(string pCategory, string pKino, string pDirayType, string pLogic1, string pLogic2, string pDiray1, string pDiray2);

    /// <summary>
    /// 検索で起動するイベントのデリゲイド
    /// </summary>
    /// <param name="pCate">カテゴリ</param>
    /// <param name="pKino">キーの名称</param>
    /// <param name="pInOut">INPUT/OUTPUTの分類</param>
    public delegate void SearchEventHandler(string pCate, string pKino, Constant.InOut pInOut);

    /// <summary>
    /// 置き換えで起動するイベントのデリゲイド
    /// </summary>
    /// <param name="pSerCate">検索対象のカテゴリ</param>
    /// <param name="pSeaKino">検索対象の機能</param>
    /// <param name="pRepCate">置き換え対象のカテゴリ</param>
    /// <param name="pRepKino">置き換え対象の機能</param>
    /// <param name="pInOut">INPUT/OUTPUTの種別</param>
    public delegate void ReplaceEventHandler(string pSerCate, string pSeaKino, string pRepCate, string pRepKino, Constant.InOut pInOut);

    /// <summary>
    /// 最新様式でのコンペア完了で起動するイベントのデリゲイド
    /// </summary>
    /// <param name="pRecFile">コンペア結果のファイル名</param>
    public delegate void ComStepEventHandler(string pRecFile);

    /// <summary>
    /// アンドゥ可能でビジーイベントを発生させるデリゲイド
    /// </summary>
    public delegate void SetEnableUndo();

    /// <summary>
    /// ファイルを開いた時にロック状態をチェックするイベントのデリゲイド
    /// </summary>
    public delegate void TimeUpdateEventHandler();

    /// <summary>
    /// カーソルが移動した時に発生するイベントのデリゲイド
    /// </summary>
    public delegate void CellMoveEventHandler();

    /// <summary>
    /// 表Data
    /// </summary>
    public struct Data
    {
        /// <summary> Tab index </summary>
        public int TabIndex;

        /// <summary> DataTable </summary>
        public System.Data.DataTable DataTable;

        /// <summary> 列の有効/無効のフラグ配列 </summary>
        public bool[] RowMukou;
    }
}

namespace BRIRIVIO.Dialog
{
    /// <summary>
    /// 機能選択ダイアログの機能を選択したときのイベントのデリゲイト
    /// </summary>
    /// <param name="sender">送信者</param>
    /// <param name="pInOut">INPUT/OUTPUTの分類</param>
    public delegate void SelectedKinoEventHandler(object sender, Constant.InOut pInOut);
}
