/*
 * Declares just enough of Excel's COM automation surface for managed code to drive a running Excel
 * instance. An _Application exposes Workbooks, Cells, Columns, get_Range, DefaultFilePath,
 * DisplayAlerts, SheetsInNewWorkbook and Quit; Workbooks.Add returns a Workbook whose SaveAs and
 * Close write it out and close it. Every interface is ComImport with TypeIdentifier, so it is
 * matched to Excel's type library by GUID rather than by assembly. Calls are dispatched by the
 * DispId on each member, so a member can be renamed in C# but its DispId must stay as declared.
 */
namespace Excel {
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Reflection;
	using Microsoft.CSharp.RuntimeBinder;
	using _Missing = System.Reflection.Missing;
	


	/// <summary>
	/// Dispatch-only (InterfaceIsIDispatch), so every call goes through IDispatch using the
	/// member's DispId, not its position in the interface. Being IEnumerable lets a foreach
	/// enumerate the range.
	/// </summary>
	[TypeIdentifier()]
	[Guid("00020846-0000-0000-C000-000000000046")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface Range : IEnumerable {
		/// <summary>
		/// MarshalAs(UnmanagedType.Struct) on an object return means a VARIANT, so whatever AutoFit
		/// returns arrives boxed as object.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[DispId(0xed)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object AutoFit();
		
		/// <summary>
		/// The indexer is the default member (DispId 0), named _Default for COM. Both indices are
		/// optional VARIANTs, so a caller can pass a single index and leave the other missing.
		/// </summary>
		[IndexerName("_Default")]
		object this[[In][Optional][MarshalAs(UnmanagedType.Struct)] object RowIndex, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ColumnIndex] {
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0)]
			[param: In]
			[param: Optional]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
		
		/// <summary>
		/// Typed object rather than bool because it is marshalled as a VARIANT in both directions,
		/// so callers must cast the value they read.
		/// </summary>
		object MergeCells {
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0xd0)]
			[return: MarshalAs(UnmanagedType.Struct)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0xd0)]
			[param: In]
			[param: MarshalAs(UnmanagedType.Struct)]
			set;
		}
	}
	
	
	/// <summary>
	/// The collection returned by _Application.Workbooks. Add creates and returns a new Workbook,
	/// and Close closes the collection's workbooks.
	/// </summary>
	[DefaultMember("_Default")]
	[ComImport()]
	[TypeIdentifier()]
	[Guid("000208DB-0000-0000-C000-000000000046")]
	public interface Workbooks : IEnumerable {
		/// <summary>
		/// LCIDConversion(1) makes the marshaller insert the current locale ID as unmanaged
		/// argument 1, after Template. Close uses 0, so there the locale ID is its only unmanaged
		/// argument.
		/// </summary>
		[LCIDConversion(1)]
		[DispId(0xb5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Workbook Add([In][Optional][MarshalAs(UnmanagedType.Struct)] object Template);
		
		
		[LCIDConversion(0)]
		[DispId(0x115)]
		void Close();
	}
	
	/// <summary>
	/// Values are the numeric codes passed as SaveAs's FileFormat argument. The two-argument
	/// TypeIdentifier lets copies of this enum embedded in different assemblies count as one type.
	/// Some codes are negative.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Excel.XlFileFormat")]
	public enum XlFileFormat {
		xlAddIn = 18,
		xlCSV = 6,
		xlCSVMac = 22,
		xlCSVMSDOS = 24,
		xlCSVWindows = 23,
		xlDBF2 = 7,
		xlDBF3 = 8,
		xlDBF4 = 11,
		xlDIF = 9,
		xlExcel2 = 16,
		xlExcel2FarEast = 27,
		xlExcel3 = 29,
		xlExcel4 = 33,
		xlExcel5 = 39,
		/// <summary>
		/// Shares 39 with xlExcel5, so the two cannot be told apart by value, and ToString on 39
		/// yields only one of the names.
		/// </summary>
		xlExcel7 = 39,
		xlExcel9795 = 43,
		xlExcel4Workbook = 35,
		xlIntlAddIn = 26,
		xlIntlMacro = 25,
		xlWorkbookNormal = -4143,
		xlSYLK = 2,
		xlTemplate = 17,
		xlCurrentPlatformText = -4158,
		xlTextMac = 19,
		xlTextMSDOS = 21,
		xlTextPrinter = 36,
		xlTextWindows = 20,
		xlWJ2WD1 = 14,
		xlWK1 = 5,
		xlWK1ALL = 31,
		xlWK1FMT = 30,
		xlWK3 = 15,
		xlWK4 = 38,
		xlWK3FM3 = 32,
		xlWKS = 4,
		xlWorks2FarEast = 28,
		xlWQ1 = 34,
		xlWJ3 = 40,
		xlWJ3FJ3 = 41,
		xlUnicodeText = 42,
		xlHtml = 44,
		xlWebArchive = 45,
		xlXMLSpreadsheet = 46
	}
	
	/// <summary>
	/// Values for SaveAs's AccessMode argument. xlNoChange is the default that SaveAs declares.
	/// </summary>
	[TypeIdentifier("00020813-0000-0000-c000-000000000046", "Excel.XlSaveAsAccessMode")]
	public enum XlSaveAsAccessMode {
		xlExclusive = 3,
		xlNoChange = 1,
		xlShared = 2
	}
	
	/// <summary>
	/// No InterfaceType attribute is given, so the ComImport default of a dual interface applies.
	/// </summary>
	[Guid("000208DA-0000-0000-C000-000000000046")]
	[ComImport()]
	[TypeIdentifier()]
	public interface _Workbook {
		/// <summary>
		/// All three arguments are optional VARIANTs. LCIDConversion(3) appends the locale ID as
		/// the fourth unmanaged argument.
		/// </summary>
		[LCIDConversion(3)]
		[DispId(0x115)]
		void Close([In][Optional][MarshalAs(UnmanagedType.Struct)] object SaveChanges, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Filename, [In][Optional][MarshalAs(UnmanagedType.Struct)] object RouteWorkbook);
		
		
		/// <summary>
		/// Of the twelve parameters, only AccessMode is a typed enum (default xlNoChange); the rest
		/// are optional VARIANTs that can be left missing. LCIDConversion(12) puts the locale ID
		/// last.
		/// </summary>
		[LCIDConversion(12)]
		[DispId(0x785)]
		void SaveAs([In][Optional][MarshalAs(UnmanagedType.Struct)] object Filename, [In][Optional][MarshalAs(UnmanagedType.Struct)] object FileFormat, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Password, [In][Optional][MarshalAs(UnmanagedType.Struct)] object WriteResPassword, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ReadOnlyRecommended, [In][Optional][MarshalAs(UnmanagedType.Struct)] object CreateBackup, [In][Optional][DefaultParameterValue(XlSaveAsAccessMode.xlNoChange)] XlSaveAsAccessMode AccessMode, [In][Optional][MarshalAs(UnmanagedType.Struct)] object ConflictResolution, [In][Optional][MarshalAs(UnmanagedType.Struct)] object AddToMru, [In][Optional][MarshalAs(UnmanagedType.Struct)] object TextCodepage, [In][Optional][MarshalAs(UnmanagedType.Struct)] object TextVisualLayout, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Local);
	}

	[TypeIdentifier()]
	[Guid("000208D5-0000-0000-C000-000000000046")]
	[ComImport()]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface _Application {
		Range Cells {
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0xee)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		Range Columns {
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0xf1)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		/// <summary>
		/// A method rather than a property because it takes arguments. Cell1 is required and Cell2
		/// is optional, so one argument is enough to describe a range.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[DispId(0xc5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Range get_Range([In][MarshalAs(UnmanagedType.Struct)] object Cell1, [In][Optional][MarshalAs(UnmanagedType.Struct)] object Cell2);
		
		string DefaultFilePath {
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0x40e)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0x40e)]
			[param: In]
			[param: MarshalAs(UnmanagedType.BStr)]
			set;
		}
		
		/// <summary>
		/// Read and write share DispId 0x157, as the getter and setter of every property here share
		/// one DispId.
		/// </summary>
		bool DisplayAlerts {
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0x157)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0x157)]
			[param: In]
			set;
		}
		
		int SheetsInNewWorkbook {
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0x3e1)]
			get;
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0x3e1)]
			[param: In]
			set;
		}
		
		/// <summary>
		/// The entry point for creating workbooks through Workbooks.Add.
		/// </summary>
		Workbooks Workbooks {
			[MethodImpl(MethodImplOptions.PreserveSig)]
			[DispId(0x23c)]
			[return: MarshalAs(UnmanagedType.Interface)]
			get;
		}
		
		[MethodImpl(MethodImplOptions.PreserveSig)]
		[DispId(0x12e)]
		void Quit();
	}
	
	/// <summary>
	/// Uses the same GUID as _Application and adds no members, so an Application reference exposes
	/// exactly the _Application members.
	/// </summary>
	[ComImport()]
	[TypeIdentifier()]
	[Guid("000208D5-0000-0000-C000-000000000046")]
	public interface Application : _Application {
	}
	
	/// <summary>
	/// Uses the same GUID as _Workbook and adds nothing, so the Workbook returned by Workbooks.Add
	/// offers SaveAs and Close.
	/// </summary>
	[ComImport()]
	[TypeIdentifier()]
	[Guid("000208DA-0000-0000-C000-000000000046")]
	public interface Workbook : _Workbook {
	}
}
