namespace Tests
{
    using System;
    using System.IO;
    using IxvaTo;
    using Stubs;
    using Xunit;

    /// <summary>
    /// Each job through `new Tvr20Player()`, as a caller makes it, with the control stand-in behind it.
    /// </summary>
    public class Tvr20PlayerTests
    {
        static Tvr20PlayerTests()
        {
            Tvr20PlayerControl.Register();
        }

        private static string Recording(params string[] lines)
        {
            // GetTempFileName creates the file, so Recording() with no lines yields a file that
            // exists but is empty.
            string path = Path.GetTempFileName();
            File.WriteAllLines(path, lines);
            return path;
        }

        private static Tvr20Player Open(params string[] lines)
        {
            Tvr20Player player = new Tvr20Player();
            Assert.True(player.OpenFile(Recording(lines)));
            return player;
        }

        [Fact]
        public void OpenFileAnswersWhetherTheRecordingHasFrames()
        {
            Tvr20Player player = new Tvr20Player();
            // A fresh Guid name gives a path that does not exist, so the open fails before any
            // read. The empty file on the next line exists but holds no frame lines, so it fails
            // too.
            Assert.False(player.OpenFile(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".rec")));
            Assert.False(player.OpenFile(Recording()));
            // A successful open starts at the first frame, hence 100.
            Assert.True(player.OpenFile(Recording("100 1", "200 2")));
            Assert.Equal(100, player.GetFrameRecTime());
        }

        [Fact]
        public void GetFileStartEndTimeGivesTheSpanAndTheCameraMap()
        {
            Tvr20Player player = new Tvr20Player();
            object start = null, end = null, cameraMap = null;
            Assert.False(player.GetFileStartEndTime(ref start, ref end, ref cameraMap));
            Assert.True(player.OpenFile(Recording("100 1", "200 3", "300 16")));
            Assert.True(player.GetFileStartEndTime(ref start, ref end, ref cameraMap));
            Assert.Equal(100, start);
            Assert.Equal(300, end);
            // Channels 1, 3 and 16 set bits 0, 2 and 15: 0x1 | 0x4 | 0x8000 = 0x8005.
            Assert.Equal(0x8005, cameraMap);
        }

        [Fact]
        public void PlaybackCtrlMovesTheFrameTimeWithinTheFile()
        {
            Tvr20Player player = Open("100 1", "200 1", "300 1", "400 1");
            // From index 0, speed 2 reaches index 2 (300). The next call's speed 5 would reach
            // index 7 and is clamped to the last index, 3 (400).
            Assert.True(player.PlaybackCtrl(1, 0, 2));
            Assert.Equal(300, player.GetFrameRecTime());
            Assert.True(player.PlaybackCtrl(1, 0, 5));
            Assert.Equal(400, player.GetFrameRecTime());
            // Speed 0 still moves one frame because the step is at least 1, here backward to index
            // 2. Action 2 then answers true without moving, so the time stays 300.
            Assert.True(player.PlaybackCtrl(1, 1, 0));
            Assert.True(player.PlaybackCtrl(2, 0, 1));
            Assert.Equal(300, player.GetFrameRecTime());
            Assert.True(player.PlaybackCtrl(0, 0, 1));
            Assert.Equal(100, player.GetFrameRecTime());
            // An unknown action and a way other than 0 or 1 both answer false.
            Assert.False(player.PlaybackCtrl(3, 0, 1));
            Assert.False(player.PlaybackCtrl(1, 2, 1));
        }

        [Fact]
        public void SeekByTimeGoesToTheFirstFrameAtOrAfterTheTime()
        {
            Tvr20Player player = Open("100 1", "200 1", "300 1");
            // 150 falls between frames, so the seek lands on the first frame at or after it, 200.
            // 99 and 301 lie outside 100 to 300 and fail.
            Assert.True(player.SeekByTime(150));
            Assert.Equal(200, player.GetFrameRecTime());
            Assert.False(player.SeekByTime(99));
            Assert.False(player.SeekByTime(301));
        }

        [Fact]
        public void GetSnapshotJpgWritesAJpeg()
        {
            Tvr20Player player = Open("100 1");
            string path = Path.GetTempFileName();
            Assert.Equal((short) 0, player.GetSnapshotJpg(0, path));
            byte[] jpeg = File.ReadAllBytes(path);
            // FF D8 is the JPEG start-of-image marker.
            Assert.Equal(new byte[] { 0xFF, 0xD8 }, new byte[] { jpeg[0], jpeg[1] });
        }

        [Fact]
        public void DisplaySettingsReachTheControl()
        {
            Tvr20Player player = Open("100 1", "200 4");
            Assert.True(player.SetDisplayMode(4));
            Assert.True(player.Set3DBorder(1));
            Assert.True(player.SetPosDisplay(1));
            Assert.True(player.SettitleandTS(1, 0));
            Assert.True(player.SetHighLightCH(4));
            // No frame in the recording is on channel 2, so this fails and HighLightCH keeps 4.
            Assert.False(player.SetHighLightCH(2));
            Tvr20PlayerControl control = Tvr20PlayerControl.Last;
            Assert.Equal(new short[] { 4, 1, 1, 1, 0, 4 }, new short[] { control.DisplayMode, control.Border3D, control.PosDisplay, control.ShowTitle, control.ShowTS, control.HighLightCH });
        }

        [Fact]
        public void AudioSettingsReachTheControl()
        {
            // No file is opened here, because the audio setters store their value whether or not
            // frames are loaded.
            Tvr20Player player = new Tvr20Player();
            Assert.True(player.SetAudio(1));
            Assert.True(player.SetVolume(75));
            Assert.Equal(new short[] { 1, 75 }, new short[] { Tvr20PlayerControl.Last.Audio, Tvr20PlayerControl.Last.Volume });
        }

        [Fact]
        public void LogoutClosesTheFile()
        {
            Tvr20Player player = Open("100 1", "200 1");
            player.Logout();
            Assert.False(player.PlaybackCtrl(1, 0, 1));
            Assert.Equal(0, player.GetFrameRecTime());
            Assert.Equal((short) -1, player.GetSnapshotJpg(0, Path.GetTempFileName()));
        }

        [Fact]
        public void AboutBoxNamesTheControl()
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            // Console output is swapped out to capture what AboutBox writes. The finally restores
            // it even if the call throws, so later output is not lost.
            Console.SetOut(output);
            try
            {
                new Tvr20Player().AboutBox();
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Contains("Tvr20Player control stand-in", output.ToString());
        }
    }
}
