// Stand-in for the TrafficCams web service, a third-party server that can't be reached here.
// It answers GetCamerasInBox from a plain text file: one camera a line, longitude, latitude and
// the update frequency or nothing. Usage: mono TrafficCamsService.exe <camera data file> <port>
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Xml;

namespace TrafficCamsService
{
    /// <summary>
    /// Answers the GetCamerasInBox SOAP call with the cameras of its data file in the asked box.
    /// </summary>
    static class Program
    {
        private const string ServiceNamespace = "http://tempuri.org/";

        static void Main(string[] args)
        {
            string[] lines = File.ReadAllLines(args[0]);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://*:" + args[1] + "/");
            listener.Start();
            Console.WriteLine("Listening on port " + args[1]);

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                XmlDocument request = new XmlDocument();
                request.Load(context.Request.InputStream);
                double minLongitude = Bound(request, "dblMinLongitude");
                double maxLongitude = Bound(request, "dblMaxLongitude");
                double minLatitude = Bound(request, "dblMinLatitude");
                double maxLatitude = Bound(request, "dblMaxLatitude");

                DataSet dataSet = new DataSet();
                DataTable table = dataSet.Tables.Add("Cameras");
                table.Columns.Add("Longitude", typeof(float));
                table.Columns.Add("Latitude", typeof(float));
                table.Columns.Add("UpdateFrequency", typeof(int));
                foreach (string line in lines)
                {
                    string[] fields = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                    float longitude = XmlConvert.ToSingle(fields[0]);
                    float latitude = XmlConvert.ToSingle(fields[1]);
                    // The minimum is in the box and the maximum is not, so each camera comes back once.
                    if (longitude >= minLongitude && longitude < maxLongitude && latitude >= minLatitude && latitude < maxLatitude)
                    {
                        table.Rows.Add(longitude, latitude, fields.Length > 2 ? (object)XmlConvert.ToInt32(fields[2]) : DBNull.Value);
                    }
                }

                context.Response.ContentType = "text/xml; charset=utf-8";
                using (XmlWriter writer = XmlWriter.Create(context.Response.OutputStream))
                {
                    writer.WriteStartElement("soap", "Envelope", "http://schemas.xmlsoap.org/soap/envelope/");
                    writer.WriteStartElement("soap", "Body", "http://schemas.xmlsoap.org/soap/envelope/");
                    writer.WriteStartElement("GetCamerasInBoxResponse", ServiceNamespace);
                    writer.WriteStartElement("GetCamerasInBoxResult", ServiceNamespace);
                    dataSet.WriteXmlSchema(writer);
                    dataSet.WriteXml(writer, XmlWriteMode.DiffGram);
                    writer.WriteEndDocument();
                }

                context.Response.Close();
            }
        }

        private static double Bound(XmlDocument request, string name)
        {
            return XmlConvert.ToDouble(request.GetElementsByTagName(name, ServiceNamespace)[0].InnerText);
        }
    }
}
