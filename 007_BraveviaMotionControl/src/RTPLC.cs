/*
 * Drives a PLC runtime through its owning device. Configure sends an FnapConfigure request and
 * wraps the PLC_SW pointer it gets back as SW. Load passes the ilstl text to a native compiler
 * that writes into SW's plcData block, then calls Initialize. Start and Stop send requests that
 * carry only a header. Configure must run before Load, because SW is assigned only in Configure
 * and Load dereferences it.
 */
using System;
using System.Runtime.InteropServices;

namespace Bravevia.MotionControl
{
    public partial class RTPLC
    {
        public SWPLC SW { get; private set; }

        internal RTPLC(Device device, string name)
        {
            Owner = device;
            FnapName = name;
        }

        public unsafe int Load(string ilstl)
        {
            using (var compiler = new NativePLCCompilerAdapter())
            {
                // 增加编译器对模拟卡的参数处理
                var result = compiler.Compile(ilstl, (IntPtr)SW.Pointer->plcData, !Owner.IsPhysicalDevice);

                // Initialize runs only after a zero (success) compile result; if it returns false,
                // the caller gets 2000, and any nonzero compiler result is returned unchanged.
                if (result == 0 && !Initialize())
                {
                    result = 2000;
                }

                return result;
            }
        }

        internal unsafe void Configure()
        {
            var configure = new FNAP_PLC_CONFIGURE();
            var size = sizeof(FNAP_PLC_CONFIGURE);

            FNAP_HEADER.Initialize(out configure.Header, size, size, FnapName,
                "FnapConfigure");
            Owner.DeviceIoControl(&configure.Header);

            // Uses the PLCSW pointer the device filled in during DeviceIoControl; calling
            // Configure again replaces SW.
            SW = new SWPLC(configure.PLCSW);
        }

        public unsafe void Start()
        {
            var start = new FNAP_PLC_START();
            var size = sizeof(FNAP_PLC_START);

            FNAP_HEADER.Initialize(out start.Header, size, 0, FnapName,
                "FnapStart");
            Owner.DeviceIoControl(&start.Header);
        }

        public unsafe void Stop()
        {
            var stop = new FNAP_PLC_STOP();
            var size = sizeof(FNAP_PLC_STOP);

            FNAP_HEADER.Initialize(out stop.Header, size, 0, FnapName,
                "FnapStop");
            Owner.DeviceIoControl(&stop.Header);
        }



        internal interface INativePLCCompilerAdapter : IDisposable
        {
            int Compile(string ilstl, IntPtr data, bool isX86Arch);
        }

        internal class NativePLCCompilerAdapter : INativePLCCompilerAdapter
        {
            private const string DLL_NAME = "RTPLCCompiler.dll";

            [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, EntryPoint = "CreatePLCCompiler")]
            private static extern IntPtr CreatePLCCompiler();

            [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, EntryPoint = "DeletePLCCompiler")]
            private static extern void DeletePLCCompiler(IntPtr instance);

            [DllImport(DLL_NAME, CallingConvention = CallingConvention.Cdecl, EntryPoint = "Compile")]
            private static extern int CompilePLC(IntPtr instance, string ilstl, IntPtr data, bool isX86Arch);

            private bool isDisposed = false;
            private readonly IntPtr compiler;

            public NativePLCCompilerAdapter()
            {
                compiler = CreatePLCCompiler();
            }

            ~NativePLCCompilerAdapter()
            {
                Dispose(false);
            }

            public void Dispose(bool isDisposing)
            {
                // Makes repeated Dispose calls free the native compiler only once.
                if (isDisposed)
                {
                    return;
                }

                DeletePLCCompiler(compiler);
                isDisposed = true;
            }

            public void Dispose()
            {
                Dispose(true);
                // After an explicit Dispose the finalizer is skipped, so the native delete runs
                // exactly once on either path.
                GC.SuppressFinalize(this);
            }

            public int Compile(string ilstl, IntPtr data, bool isX86Arch)
            {
                return CompilePLC(compiler, ilstl, data, isX86Arch);
            }
        }
    }
}
