/*
 * Fetches camera positions from a web service and splits the globe into BoxCount rectangles
 * holding roughly equal numbers of cameras. The click handler queries every 10-by-10 degree cell,
 * keeps cameras that report an update frequency, and passes the whole-world rectangle to
 * PartitionCameras. PrimeFactors turns BoxCount into a stack of split counts, and each recursion
 * level pops one count and cuts its rectangle into that many bands at camera positions,
 * alternating columns and rows. The resulting rectangles are written one per line into the text
 * box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace CamerasBoxOptimizer
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Total boxes produced, the product of its prime factors; 20 gives 5 columns, each cut
        /// into 2 rows, each cut into 2 columns.
        /// </summary>
        private const int BoxCount = 20;
        private const string UpdateFrequencyColumnName = "UpdateFrequency";
        private const string VizzionPassword = "YOUR_SERVICE_PASSWORD";

        private VizzionWebService.TrafficCamsService _cameraService;

        public MainForm()
        {
            _cameraService = new VizzionWebService.TrafficCamsService();
            InitializeComponent();
            _cameraService.Url = @"http://images.vizzion.com/TrafficCamsService/TrafficCams.asmx";
        }

        private void button_OptimizeBoxes(object sender, EventArgs e)
        {
            List<Camera> cameras = new List<Camera>();
            // 36 longitude steps by 18 latitude steps make 648 synchronous service calls, one per
            // 10-degree cell, all on the UI thread.
            for (double minLongitude = -180; minLongitude < 180; minLongitude += 10)
            {
                for (double minLatitude = -90; minLatitude < 90; minLatitude += 10)
                {
                    System.Data.DataSet camerasSubsetDataSet = _cameraService.GetCamerasInBox(minLongitude, minLongitude + 10, minLatitude, minLatitude + 10, 0, VizzionPassword);
                    System.Data.DataTable cameras_subset = camerasSubsetDataSet.Tables["Cameras"];
                    foreach (DataRow cameraRow in cameras_subset.Rows)
                    {
                        // Cameras without an update frequency are left out of the partition.
                        if (cameraRow[UpdateFrequencyColumnName] == DBNull.Value || cameraRow[UpdateFrequencyColumnName] == null)
                        {
                            continue;
                        }

                        // The unboxing casts need these columns to hold System.Single values; any
                        // other stored type throws InvalidCastException.
                        float cameraLongitude = (float)cameraRow["Longitude"];
                        float cameraLatitude = (float)cameraRow["Latitude"];

                        cameras.Add(new Camera(cameraLongitude, cameraLatitude));
                    }
                }
            }

            // Create a single rectangle containing all the cameras
            RectangleF rectangle = new RectangleF(-180, -90, 360, 180);

            // PrimeFactors(20) returns [2, 2, 5]; pushed in that order, 5 sits on top and is used
            // for the first split.
            Stack<int> factors = new Stack<int>(PrimeFactors(BoxCount));
            List<RectangleF> rectangles = PartitionCameras(cameras, rectangle, factors, 0);

            string resultString = string.Empty;
            foreach (RectangleF rect in rectangles)
            {
                resultString += string.Format("MinLongitude: {0}, MinLatitude: {1}, MaxLongitude: {2}, MaxLatitude: {3}{4}", rect.X, rect.Y, (rect.X + rect.Width), (rect.Y + rect.Height), Environment.NewLine);
            }

            this.textBox1.Text = resultString;
        }

        private List<RectangleF> PartitionCameras(List<Camera> cameras, RectangleF rectangle, Stack<int> factors, int direction)
        {
            // With no factors left, the rectangle is a final box.
            if (factors.Count == 0)
            {
                return new List<RectangleF>(){ rectangle };
            }

            // The stack is copied so every sibling rectangle pops the same next factor; popping
            // the shared stack would consume factors across siblings. Each copy reverses the
            // order, so it is copied twice.
            Stack<int> tempFactors = new Stack<int>(new Stack<int>(factors));
            int count = tempFactors.Pop();

            List<RectangleF> tempRectangles = new List<RectangleF>();
            List<Camera> tempCameras = new List<Camera>();
            
            // Select only the cameras that are in this rectangle
            foreach (Camera cam in cameras)
            {
                // Bounds are inclusive, and Top is the minimum latitude because Y grows with
                // latitude here, so a camera lying on a cut belongs to both neighbouring bands.
                if ((cam.Longitude >= rectangle.Left && cam.Longitude <= rectangle.Right) &&
                    (cam.Latitude >= rectangle.Top && cam.Latitude <= rectangle.Bottom))
                {
                    tempCameras.Add(cam);
                }
            }

            Camera[] camArray = tempCameras.ToArray();
            // Cameras per band, rounded down; with 103 cameras and 5 bands it is 20, so cuts fall
            // at sorted indices 20, 40, 60 and 80.
            int cameraCount = camArray.Length / count;

            if (direction == 0)  // Column
            {   // Sort the cameras horizontally and split them into columns
                Array.Sort(camArray, (cam1, cam2) => cam1.Longitude.CompareTo(cam2.Longitude));
                float tempLeft = rectangle.Left;
                for (int x = 0; x < count - 1; ++x)
                {
                    // The cut runs through the camera at the band boundary; the index is clamped
                    // so a rectangle with fewer cameras than bands does not read past the end. A
                    // rectangle with no cameras is cut into even bands.
                    Camera cam = camArray.Length > 0 ? camArray[Math.Min(cameraCount * (x + 1), camArray.Length - 1)]
                        : new Camera(rectangle.Left + rectangle.Width * (x + 1) / count, rectangle.Top + rectangle.Height * (x + 1) / count);
                    // Each band runs from the previous cut to the chosen camera's longitude; when
                    // several cuts land on the same camera, a band gets zero width.
                    tempRectangles.Add(new RectangleF(tempLeft, rectangle.Top, cam.Longitude - tempLeft, rectangle.Height));
                    tempLeft = cam.Longitude;
                }

                tempRectangles.Add(new RectangleF(tempLeft, rectangle.Top, rectangle.Right - tempLeft, rectangle.Height));
            }
            else  // Row
            {   // Sort the cameras vertically and split them into rows
                Array.Sort(camArray, (cam1, cam2) => cam1.Latitude.CompareTo(cam2.Latitude));
                float tempTop = rectangle.Top;
                for (int x = 0; x < count - 1; ++x)
                {
                    Camera cam = camArray.Length > 0 ? camArray[Math.Min(cameraCount * (x + 1), camArray.Length - 1)]
                        : new Camera(rectangle.Left + rectangle.Width * (x + 1) / count, rectangle.Top + rectangle.Height * (x + 1) / count);
                    // Rows mirror the column case using latitude, growing from the minimum
                    // latitude upward.
                    tempRectangles.Add(new RectangleF(rectangle.Left, tempTop, rectangle.Width, cam.Latitude - tempTop));
                    tempTop = cam.Latitude;
                }

                // Create a rectangle for the cameras on the bottom
                tempRectangles.Add(new RectangleF(rectangle.Left, tempTop, rectangle.Width, rectangle.Bottom - tempTop));
            }

            List<RectangleF> finalRectangles = new List<RectangleF>();
            foreach (RectangleF rect in tempRectangles)
            {
                // Each band is partitioned again from the full camera list, which is refiltered to
                // the band, with the other direction and the same remaining factors.
                finalRectangles.AddRange(this.PartitionCameras(cameras, rect, tempFactors, 1 - direction));
            }

            return finalRectangles;
        }

        /// <summary>
        /// Trial division up to the square root finds the smallest divisor, which is prime, so the
        /// result lists prime factors in ascending order with repeats; a prime or 1 returns itself.
        /// </summary>
        private List<int> PrimeFactors(int integer)
        {
            // Find the first factor
            for (int x = 2; x <= Math.Sqrt(integer); ++x)
            {
                if (integer % x == 0)
                {
                    List<int> factors = PrimeFactors(x);
                    factors.AddRange(this.PrimeFactors(integer / x));

                    return factors;
                }
            }
            
            // There are no factors
            return new List<int>(){ integer };
        }
    }
}
