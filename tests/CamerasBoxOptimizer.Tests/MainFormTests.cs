using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace CamerasBoxOptimizer.Tests
{
    /// <summary>
    /// The program's jobs, through MainForm as Program creates it.
    /// </summary>
    public class MainFormTests
    {
        // Mono reads http_proxy once a process, so each test's stand-in listens on this one port.
        private static readonly int ServicePort;

        static MainFormTests()
        {
            TcpListener portFinder = new TcpListener(IPAddress.Loopback, 0);
            portFinder.Start();
            ServicePort = ((IPEndPoint)portFinder.LocalEndpoint).Port;
            portFinder.Stop();
        }

        [Fact]
        public void StartOpensTheMainWindow()
        {
            using (MainForm form = new MainForm())
            {
                form.Show();

                Assert.True(form.Visible);
                Assert.Equal("Cameras Box Optimizer Sample", form.Text);
                Assert.Equal("Optimize Boxes", form.Controls["buttonOptimizeBoxes"].Text);
                Assert.IsType<TextBox>(form.Controls["textBox1"]);
            }
        }

        [Fact]
        public void OptimizeBoxesListsTwentyBoxesFromTheServiceCameras()
        {
            // 20 cameras with an update frequency, every 15 degrees of longitude from -150, so the
            // 5 top-level columns are cut at the cameras on -90, -30, 30 and 90. The camera without
            // one, at -160, would move the first cut to -105.
            List<string> cameras = new List<string>() { "-160 0" };
            for (int i = 0; i < 20; ++i)
            {
                cameras.Add((-150 + 15 * i) + " " + (-45 + 30 * (i % 4)) + " 60");
            }

            string[] boxes = OptimizeBoxes(cameras);
            Assert.Equal(20, boxes.Length);
            // Each top-level column holds 2 rows of 2 columns, so every fourth box starts one.
            int[] columnLefts = { -180, -90, -30, 30, 90 };
            for (int column = 0; column < 5; ++column)
            {
                Assert.StartsWith("MinLongitude: " + columnLefts[column] + ", MinLatitude: -90,", boxes[4 * column]);
            }

            Assert.EndsWith("MaxLongitude: 180, MaxLatitude: 90", boxes[19]);
        }

        [Fact]
        public void OptimizeBoxesCutsEvenBoxesWhenTheServiceHasNoCameras()
        {
            string[] boxes = OptimizeBoxes(new List<string>());

            Assert.Equal(20, boxes.Length);
            Assert.Equal("MinLongitude: -180, MinLatitude: -90, MaxLongitude: -144, MaxLatitude: 0", boxes[0]);
            Assert.StartsWith("MinLongitude: -108, MinLatitude: -90,", boxes[4]);
            Assert.EndsWith("MaxLongitude: 180, MaxLatitude: 90", boxes[19]);
        }

        /// <summary>
        /// Starts the service stand-in on the given camera lines, clicks Optimize Boxes once and
        /// returns the listed boxes.
        /// </summary>
        private static string[] OptimizeBoxes(List<string> cameras)
        {
            string dataFile = Path.GetTempFileName();
            File.WriteAllLines(dataFile, cameras);

            ProcessStartInfo service = new ProcessStartInfo("mono", "TrafficCamsService.exe \"" + dataFile + "\" " + ServicePort);
            service.WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory;
            service.UseShellExecute = false;
            service.RedirectStandardOutput = true;
            using (Process serviceProcess = Process.Start(service))
            using (MainForm form = new MainForm())
            {
                try
                {
                    serviceProcess.StandardOutput.ReadLine();
                    Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + ServicePort);
                    form.Show();
                    ((Button)form.Controls["buttonOptimizeBoxes"]).PerformClick();
                }
                finally
                {
                    serviceProcess.Kill();
                    serviceProcess.WaitForExit();
                    File.Delete(dataFile);
                }

                return form.Controls["textBox1"].Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
    }
}
