// Stand-in for the Tvr20Player control, which these machines lack. It answers every call of
// _DTvr20Player from the recording that it is given: a text file, one frame a line, its record
// time and its channel (1 to 16). Register() puts it in COM's class registry (stubs/ole32.c).
namespace Stubs
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Runtime.InteropServices;
    using IxvaTo;

    [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
    public class Tvr20PlayerControl : _DTvr20Player
    {
        /// <summary>
        /// Each frame is its record time and its channel; null while no file is open.
        /// </summary>
        private List<int[]> frames;
        private int current;

        public short DisplayMode, Border3D, PosDisplay, ShowTitle, ShowTS, Audio, Volume, HighLightCH;

        /// <summary>
        /// The control that `new Tvr20Player()` created last, for the caller to read back.
        /// </summary>
        public static Tvr20PlayerControl Last { get; private set; }

        [DllImport("libole32.so")]
        private static extern int CoRegisterClassObject(ref Guid rclsid, [MarshalAs(UnmanagedType.IUnknown)] object pUnk, int dwClsContext, int flags, out int lpdwRegister);

        /// <summary>
        /// Where a real control is registered in the system; call it before the first `new Tvr20Player()`.
        /// </summary>
        public static void Register()
        {
            Guid clsid = typeof(Tvr20PlayerClass).GUID;
            int cookie;
            // Unlike a control installed in the system registry, this registration is known only
            // inside the calling process. Context 1 (CLSCTX_INPROC_SERVER) and flag 1
            // (REGCLS_MULTIPLEUSE) let the factory serve every later creation of the class there.
            // The cookie is dropped, so the registration is never revoked.
            Marshal.ThrowExceptionForHR(CoRegisterClassObject(ref clsid, new ClassFactory(), 1, 1, out cookie));
        }

        public bool OpenFile(string strFileName)
        {
            if (!File.Exists(strFileName))
            {
                return false;
            }
            List<int[]> frames = new List<int[]>();
            foreach (string line in File.ReadAllLines(strFileName))
            {
                string[] fields = line.Split((char[]) null, StringSplitOptions.RemoveEmptyEntries);
                if (fields.Length == 2)
                {
                    frames.Add(new int[] { int.Parse(fields[0]), int.Parse(fields[1]) });
                }
            }
            if (frames.Count == 0)
            {
                return false;
            }
            this.frames = frames;
            this.current = 0;
            return true;
        }

        public bool PlaybackCtrl(short Action, short Way, short Speed)
        {
            if (this.frames == null || Way < 0 || Way > 1)
            {
                return false;
            }
            switch (Action)
            {
                case 0:
                    this.current = 0;
                    return true;
                case 1:
                    int step = Math.Max(1, (int) Speed) * (Way == 0 ? 1 : -1);
                    this.current = Math.Min(Math.Max(this.current + step, 0), this.frames.Count - 1);
                    return true;
                case 2:
                    return true;
                default:
                    return false;
            }
        }

        public int GetFrameRecTime()
        {
            return this.frames == null ? 0 : this.frames[this.current][0];
        }

        public bool GetFileStartEndTime(ref object StartTime, ref object EndTime, ref object CameraMap)
        {
            if (this.frames == null)
            {
                return false;
            }
            int map = 0;
            foreach (int[] frame in this.frames)
            {
                map |= 1 << (frame[1] - 1);
            }
            StartTime = this.frames[0][0];
            EndTime = this.frames[this.frames.Count - 1][0];
            CameraMap = map;
            return true;
        }

        public bool SeekByTime(int PlayTime)
        {
            if (this.frames == null || PlayTime < this.frames[0][0] || PlayTime > this.frames[this.frames.Count - 1][0])
            {
                return false;
            }
            this.current = this.frames.FindIndex(frame => frame[0] >= PlayTime);
            return true;
        }

        public short GetSnapshotJpg(short PathType, string FileName)
        {
            if (this.frames == null)
            {
                return -1;
            }
            using (Bitmap frame = new Bitmap(352, 288))
            {
                frame.Save(FileName, ImageFormat.Jpeg);
            }
            return 0;
        }

        public bool SetHighLightCH(short nCH)
        {
            if (this.frames == null || !this.frames.Exists(frame => frame[1] == nCH))
            {
                return false;
            }
            this.HighLightCH = nCH;
            return true;
        }

        public bool SetDisplayMode(short Mode)
        {
            this.DisplayMode = Mode;
            return true;
        }

        public bool Set3DBorder(short b3DLOOK)
        {
            this.Border3D = b3DLOOK;
            return true;
        }

        public bool SetPosDisplay(short bPosOn)
        {
            this.PosDisplay = bPosOn;
            return true;
        }

        public bool SettitleandTS(short showtitle, short showTS)
        {
            this.ShowTitle = showtitle;
            this.ShowTS = showTS;
            return true;
        }

        public bool SetAudio(short bOpen)
        {
            this.Audio = bOpen;
            return true;
        }

        public bool SetVolume(short sVolume)
        {
            this.Volume = sVolume;
            return true;
        }

        public void Logout()
        {
            this.frames = null;
        }

        public void AboutBox()
        {
            Console.WriteLine("Tvr20Player control stand-in (stubs/Tvr20PlayerControl.cs)");
        }

        [ComImport, Guid("00000001-0000-0000-C000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface IClassFactory
        {
            /// <summary>
            /// Only CreateInstance is declared here; COM's IClassFactory also has LockServer after
            /// it.
            /// </summary>
            [PreserveSig]
            int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject);
        }

        [ComVisible(true), ClassInterface(ClassInterfaceType.None)]
        private class ClassFactory : IClassFactory
        {
            public int CreateInstance(IntPtr pUnkOuter, ref Guid riid, out IntPtr ppvObject)
            {
                // Ignores pUnkOuter and riid and always answers S_OK with the new control's
                // IUnknown. COM's IClassFactory contract instead hands back the interface that
                // riid names and refuses aggregation an object can't support.
                Tvr20PlayerControl.Last = new Tvr20PlayerControl();
                ppvObject = Marshal.GetIUnknownForObject(Tvr20PlayerControl.Last);
                return 0;
            }
        }
    }
}
