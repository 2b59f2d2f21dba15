/*
 * Declares the cdecl entry points and matching struct layouts of a native library that imports an
 * external axis-error file and later releases the memory it returned. Callers pass a path and
 * receive a pointer and a count by reference, then hand both back to FreeMemoryData.
 */
using System;
using System.Runtime.InteropServices;
using Bravevia.Phoenix.Framework.PInvoke;

namespace NcTune.AxesErrEditor
{
	internal static class UnsafeNativeMethods
	{
		private const string LIBNAME = "AxesErrImporter";

		/// <summary>
		/// The static constructor runs before the first call to either import, so the library name
		/// is registered with DynamicLibraryPath before the library is resolved.
		/// </summary>
		static UnsafeNativeMethods()
		{
			DynamicLibraryPath.RegisterPathForDll(LIBNAME);
		}

		[DllImport(LIBNAME, EntryPoint = "ImportForeignAxesErrData", CharSet = CharSet.Ansi, BestFitMapping = false,
		CallingConvention = CallingConvention.Cdecl)]
		internal static extern AxesErrCode ImportForeignAxesErrData(String pszFilePath,
    		ref IntPtr axesDataImport, ref Int32 axesCount);

    	[DllImport(LIBNAME, EntryPoint = "FreeMemoryData", CharSet = CharSet.Ansi, BestFitMapping = false, CallingConvention = CallingConvention.Cdecl)]
    	internal static extern AxesErrCode FreeMemoryData(IntPtr axesDataImport_, int axesCount);

    	[StructLayout(LayoutKind.Sequential, Pack = 8)]
    	internal unsafe struct AxesErrDataImport
    	{
    		/// <summary>
    		/// Field order, the inline 16-byte buffer and the packing must match the native
    		/// declaration exactly, because the record is read by sequential layout.
    		/// </summary>
    		internal fixed byte szAxis[16];
    		internal AxesImportAxis axis;
    		internal double nAvgReverse;
    		internal Int32 nArrayCount;
    		internal AxesErrNode* pErrNode;
    	}
    
    	[StructLayout(LayoutKind.Sequential, Pack = 4)]
    	internal struct AxesErrNode
    	{
    		internal double nPosition;
    		internal double nErrPos;
    		internal double nErrNeg;
    		internal double nErrBidirection;
    	}
    
    	internal enum AxesImportAxis
    	{
    		AXIS_None = 0,
    		AXIS_X = 1,
    		AXIS_Y = 2,
    		AXIS_Z = 3,
    		AXIS_A = 4,
    		AXIS_B = 5,
    		AXIS_C = 6,
    		AXIS_U = 7,
    		AXIS_V = 8,
    		AXIS_W = 9,
    	}
    	
    	internal enum AxesErrCode
    	{
    		ERRCODE_SUCCESS = 0,
    		ERRCODE_FILE_NOT_EXIST = 1,
    		ERRCODE_FILE_FORMAT = 2,
    		ERRCODE_DATA_KEYWORD = 3,
    		ERRCODE_DATA_NODATA = 4,
    		ERRCODE_DATA_UNPAIRED = 5,
    		ERRCODE_DATA_IMPORT = 6,
    		ERRCODE_UNKNOWN = 100,
    	}
	}
}
