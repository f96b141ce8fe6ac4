/*
 * Declares COM views of Excel's automation objects: the application, its workbook collection,
 * workbooks, sheets, ranges, fonts and borders. Each carries Excel's interface Guid with
 * TypeIdentifier, so the runtime treats it as equivalent to any other declaration with that Guid.
 * Control runs from Application through Workbooks.Add or Open to a Workbook, then through its
 * Worksheets collection to a sheet, then through the sheet's Cells or Range indexer to a Range,
 * and from a Range on to its Font and Borders. Parameters typed object with MarshalAs Struct
 * travel as VARIANTs, and a parameter marked Optional can be left out by the caller.
 */
namespace Microsoft.Office.Interop.Excel {
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// Dispatch-only, so each member is invoked late through IDispatch by its DispId, and every
    /// VARIANT result reaches managed code as object.
    /// </summary>
    [ComImport()]
    [Guid("00020846-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Range {
        
        /// <summary>
        /// DispId 0 is the dispatch default member, and naming it _Default lets C# expose it as an
        /// indexer. OfficeInitThread reads Cells[1, 1] and Cells[1, 3] through it, passing row and
        /// column as boxed ints and getting each cell back as an object.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        object this[
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object RowIndex, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object ColumnIndex] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
            [DispId(0)]
            [param: In, MarshalAs(UnmanagedType.Struct), Optional()]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            set;
        }
        
        /// <summary>
        /// Uses the same DispId, 119, as Borders.LineStyle, and accepts any VARIANT value.
        /// </summary>
        object LineStyle {
            [DispId(119)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
            [DispId(119)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            set;
        }
        
        /// <summary>
        /// Returns the range's Font interface, whose Bold, Color, Size and Name are all set as
        /// VARIANTs.
        /// </summary>
        Font Font {
            [DispId(146)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
        }
        
        /// <summary>
        /// Declared as a method that takes no arguments; its VARIANT result comes back as object.
        /// </summary>
        [DispId(237)]
        [return: MarshalAs(UnmanagedType.Struct)]
        [MethodImpl(MethodImplOptions.PreserveSig)]
        object AutoFit();
        
        /// <summary>
        /// Returns another Range, so Range members such as AutoFit can be called on the whole
        /// column, for example range.EntireColumn.AutoFit().
        /// </summary>
        Range EntireColumn {
            [DispId(246)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
        }
        
        /// <summary>
        /// OfficeInitThread sets LineStyle on this object for cells A1 through C1 of a new sheet.
        /// </summary>
        Borders Borders {
            [DispId(435)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
        }
    }
    
    /// <summary>
    /// Dispatch-only like Range; its single property uses the same DispId 119 as Range.LineStyle.
    /// </summary>
    [ComImport()]
    [Guid("00020855-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [DefaultMember("_Default")]
    public interface Borders {
        
        object LineStyle {
            [DispId(119)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
            [DispId(119)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            set;
        }
    }
    
    /// <summary>
    /// Every property is typed object, so callers pass boxed values, for example true to Bold or a
    /// number to Size. Each goes as a VARIANT through DispId 96, 99, 104 or 110.
    /// </summary>
    [ComImport()]
    [Guid("0002084D-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Font {
        
        object Bold {
            [DispId(96)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
            [DispId(96)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            set;
        }
        
        object Color {
            [DispId(99)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
            [DispId(99)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            set;
        }
        
        object Size {
            [DispId(104)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
            [DispId(104)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            set;
        }
        
        object Name {
            [DispId(110)]
            [return: MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            get;
            [DispId(110)]
            [param: In, MarshalAs(UnmanagedType.Struct)]
            [MethodImpl(MethodImplOptions.PreserveSig)]
            set;
        }
    }
    
    /// <summary>
    /// Has no InterfaceType attribute, so the interop default, dual, applies instead of
    /// dispatch-only. Both of its members return a Range.
    /// </summary>
    [ComImport()]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface _Worksheet {
        
        /// <summary>
        /// Exposed to C# as sheet[cell1, cell2]. OfficeInitThread passes two cell objects taken
        /// from Cells to get the block between them, which here is row 1, columns 1 to 3. Cell1 is
        /// required and Cell2 is optional.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("Range")]
        Microsoft.Office.Interop.Excel.Range this[
            [In, MarshalAs(UnmanagedType.Struct)] object Cell1, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Cell2] {
            [DispId(197)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// All cells of the sheet as one Range. It is indexed through the Range default member as
        /// Cells[row, column], counting from 1, so Cells[1, 3] is C1.
        /// </summary>
        Microsoft.Office.Interop.Excel.Range Cells {
            [DispId(238)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// Implements IEnumerable, so foreach can walk the sheets.
    /// </summary>
    [ComImport()]
    [Guid("000208D7-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Sheets : IEnumerable {
        /// <summary>
        /// Returns a plain IDispatch as object, so callers cast it; OfficeInitThread casts
        /// Worksheets[1], the first sheet, to _Worksheet.
        /// </summary>
        [System.Runtime.CompilerServices.IndexerName("_Default")]
        object this[
            [In, MarshalAs(UnmanagedType.Struct)] object Index] {
            [DispId(0)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
    }
    
    [ComImport()]
    [Guid("000208DB-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [DefaultMember("_Default")]
    public interface Workbooks : IEnumerable {
        /// <summary>
        /// LCIDConversion(1) makes the runtime insert the locale id as unmanaged argument 1, after
        /// Template, so callers pass only Template. OfficeInitThread passes 1.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [LCIDConversion(1)]
        [DispId(181)]
        Workbook Add(
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Template);
        
        /// <summary>
        /// Only Filename is required, and it is marshaled as a BSTR; fourteen optional VARIANTs
        /// follow. LCIDConversion(15) places the locale id after all fifteen managed parameters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        [LCIDConversion(15)]
        [DispId(1923)]
        Workbook Open(
            [In, MarshalAs(UnmanagedType.BStr)] string Filename, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object UpdateLinks, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object ReadOnly, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Format, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Password, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object WriteResPassword, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object IgnoreReadOnlyRecommended, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Origin, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Delimiter, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Editable, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Notify, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Converter, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object AddToMru, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Local, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object CorruptLoad);
    }
    
    /// <summary>
    /// Also dual by default. Workbooks.Add and Open return it as Workbook.
    /// </summary>
    [ComImport()]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface _Workbook {

        /// <summary>
        /// Typed as Sheets, so indexing it yields object, not a worksheet.
        /// </summary>
        Sheets Worksheets {
            [DispId(494)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// The locale id goes at index 3, after the three VARIANTs. OfficeInitThread passes false
        /// for SaveChanges and Type.Missing for the other two, and Type.Missing is marshaled as an
        /// omitted argument.
        /// </summary>
        [LCIDConversion(3)]
        [DispId(277)]
        void Close(
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object SaveChanges, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object Filename, 
            [In, MarshalAs(UnmanagedType.Struct), Optional()] object RouteWorkbook);

        /// <summary>
        /// There are twelve managed parameters, so LCIDConversion(12) appends the locale id last.
        /// AccessMode is the only enum parameter rather than a VARIANT, and it defaults to
        /// xlNoChange (1) when omitted. FileFormat takes XlFileFormat values such as
        /// xlOpenXMLWorkbook (51), boxed as object.
        /// </summary>
        [LCIDConversion(12)]
        [DispId(1925)]
        void SaveAs(
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object Filename,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object FileFormat,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object Password,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object WriteResPassword,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object ReadOnlyRecommended,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object CreateBackup,
                [In, Optional(), DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object ConflictResolution,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object AddToMru,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object TextCodepage,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object TextVisualLayout,
                [In, MarshalAs(UnmanagedType.Struct), Optional()] object Local);
        
    }
    
    /// <summary>
    /// The application's own interface. Marked IDispatch-only like Range, so each call goes through
    /// its DispId and member order does not matter.
    /// </summary>
    [ComImport()]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface _Application {
        
        /// <summary>
        /// The application object itself, as every Excel object exposes it.
        /// </summary>
        Application Application {
            [DispId(148)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Every cell of the active sheet; writing through it fills the active sheet.
        /// </summary>
        Microsoft.Office.Interop.Excel.Range Cells {
            [DispId(238)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
        
        /// <summary>
        /// Quits the application. Open workbooks must be closed first or the application asks.
        /// </summary>
        [DispId(302)]
        void Quit();
        
        /// <summary>
        /// Returns a plain IDispatch, so callers cast the result to Worksheet.
        /// </summary>
        object ActiveSheet {
            [DispId(307)]
            [return: MarshalAs(UnmanagedType.IDispatch)]
            get;
        }
        
        /// <summary>
        /// Goes through IDispatch as a VARIANT boolean. OfficeInitThread sets it to false right
        /// after adding a workbook.
        /// </summary>
        bool Visible {
            [DispId(558)]
            get;
            [DispId(558)]
            set;
        }
        
        /// <summary>
        /// Entry point for creating workbooks: OfficeInitThread calls Add on it and then walks the
        /// Workbook it returns.
        /// </summary>
        Workbooks Workbooks {
            [DispId(572)]
            [return: MarshalAs(UnmanagedType.Interface)]
            get;
        }
    }
    
    /// <summary>
    /// The creatable application. `new Application()` creates ApplicationClass, whose class id is
    /// the one the other call sites pass to Type.GetTypeFromCLSID.
    /// </summary>
    [ComImport()]
    [Guid("000208D5-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    [CoClass(typeof(ApplicationClass))]
    public interface Application : _Application {
    }
    
    /// <summary>
    /// An empty ComImport class whose Guid serves as the class id to instantiate.
    /// ClassInterfaceType.None means the runtime generates no class interface for it.
    /// </summary>
    [ComImport()]
    [Guid("00024500-0000-0000-C000-000000000046")]
    [ClassInterface(ClassInterfaceType.None)]
    public class ApplicationClass {
    }
    
    /// <summary>
    /// Same Guid as _Workbook, as the application's Workbook is that interface.
    /// </summary>
    [ComImport()]
    [Guid("000208DA-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Workbook : _Workbook {
    }
    
    /// <summary>
    /// Same Guid as _Worksheet. Its Range indexer and Cells come from _Worksheet.
    /// </summary>
    [ComImport()]
    [Guid("000208D8-0000-0000-C000-000000000046")]
    [TypeIdentifier()]
    public interface Worksheet : _Worksheet {
    }
    
    /// <summary>
    /// TypeIdentifier scopes it by type library Guid and full name, making it equivalent to a
    /// same-named enum under that scope. Its value is the default for SaveAs's AccessMode.
    /// </summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSaveAsAccessMode")]
    public enum  XlSaveAsAccessMode {
        
        xlNoChange = 1,
    }
    
    /// <summary>
    /// Boxed into SaveAs's FileFormat VARIANT.
    /// </summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlFileFormat")]
    public enum  XlFileFormat {
        
        xlOpenXMLWorkbook = 51,
    }
    
    /// <summary>
    /// Values pass to COM as their ints, negative ones included, so renumbering any member changes
    /// what Excel receives.
    /// </summary>
    [TypeIdentifier("00020813-0000-0000-c000-000000000046", "Microsoft.Office.Interop.Excel.XlSheetType")]
    public enum  XlSheetType {
        
        xlChart = -4109,
        
        xlDialogSheet = -4116,
        
        xlExcel4IntlMacroSheet = 4,
        
        xlExcel4MacroSheet = 3,
        
        xlWorksheet = -4167,
    }
}
