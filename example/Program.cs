namespace Example
{
    using System;
    using IxvaTo;
    using Stubs;

    /// <summary>
    /// Makes each call of the library once on a recording and prints each answer on its own line.
    /// Usage: Example.exe RECORDING SEEK_TIME SNAPSHOT.jpg
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            Tvr20PlayerControl.Register();
            Tvr20Player player = new Tvr20Player();
            Console.WriteLine("OpenFile: " + player.OpenFile(args[0]));
            object start = null, end = null, cameraMap = null;
            // With frames at 100 on channel 1 and 300 on channel 3, this prints start 100, end 300
            // and camera map 5, one bit per channel. If no file opened, all three stay null.
            Console.WriteLine("GetFileStartEndTime: " + player.GetFileStartEndTime(ref start, ref end, ref cameraMap) + " start " + start + " end " + end + " camera map " + cameraMap);
            Console.WriteLine("PlaybackCtrl play: " + player.PlaybackCtrl(1, 0, 1));
            Console.WriteLine("GetFrameRecTime: " + player.GetFrameRecTime());
            Console.WriteLine("SeekByTime: " + player.SeekByTime(int.Parse(args[1])));
            Console.WriteLine("GetFrameRecTime: " + player.GetFrameRecTime());
            Console.WriteLine("GetSnapshotJpg: " + player.GetSnapshotJpg(0, args[2]));
            Console.WriteLine("SetDisplayMode: " + player.SetDisplayMode(1));
            Console.WriteLine("Set3DBorder: " + player.Set3DBorder(1));
            Console.WriteLine("SetPosDisplay: " + player.SetPosDisplay(1));
            Console.WriteLine("SettitleandTS: " + player.SettitleandTS(1, 1));
            Console.WriteLine("SetHighLightCH: " + player.SetHighLightCH(1));
            Console.WriteLine("SetAudio: " + player.SetAudio(1));
            Console.WriteLine("SetVolume: " + player.SetVolume(50));
            player.AboutBox();
            player.Logout();
            Console.WriteLine("Logout");
            Console.WriteLine("GetFrameRecTime after logout: " + player.GetFrameRecTime());
        }
    }
}
