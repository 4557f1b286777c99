/*
 * A runnable walk-through of the library from the caller's side: it builds its own objects
 * bottom-up, hands the client to a session, prints the session's and the client's fields through
 * name-based binding, then writes the session and a page's targets as XML.
 */
using System;
using Valmenex.ValmenexDB;
using Valmenex.ValmenexIO;

namespace CalibrationExample
{
    /// <summary>
    /// Plays the library's caller: builds a calibration session from its own objects, binds its
    /// fields by name, and writes it and a page's targets as XML.
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // Built from the display up, because each level's Selected property must point at an
            // object that already exists.
            var display = new Display { Manufacturer = "Acme", Model = "View 27", Serial = "A-1001", Row = 1, Col = 2 };
            var workstation = new Workstation { Name = "Grading suite", Description = "Two displays side by side",
                                                Displays = 2, Rows = 1, Cols = 2, SelectedDisplay = display };
            var location = new ClientLocation { Name = "Main studio", SelectedWorkstation = workstation,
                                                Address = new TemporaryAddress { City = "Springfield", State = "IL", Zip = "62701" } };
            var client = new Client { Name = "Bright Pictures", Email = "office@bright.example", SelectedLocation = location,
                                      Address = new TemporaryAddress { Company = "Bright Pictures Ltd", City = "Springfield", Zip = "62704" } };

            // Only the client is given here; the session takes the location, workstation and
            // display from the client's selections.
            var session = new TemporaryCalibration
            {
                Identity = new Identity { Name = "Colour Works", URL = "colour.example" },
                Calibrator = new Calibrator { Name = "Sam Lee", Phone = "555-0100" },
                Client = client,
                Name = "Spring check",
                Description = "Quarterly calibration"
            };

            Console.WriteLine("Session fields:");
            foreach (var name in session.PropertyNames)
            {
                Console.WriteLine("  {0} = {1}", name, session.GetPropertyValue(name).Value);
            }

            Console.WriteLine("Client fields:");
            // Prefixed field names are looked up on the object passed in, so the prefix must match
            // that object, here the client.
            foreach (var name in ValmenexDB_PropertyNames.ClientNames)
            {
                Console.WriteLine("  {0} = {1}", name, FieldValueReflectorProperty.GetPropertyValue(session.Client, name).Value);
            }

            Console.WriteLine("Session as XML:");
            Console.WriteLine(ValmenexXML_Writer.XML_SerializableObjectToString(new Calibration_XML(session)));

            // A fresh page has default targets; PreDataAsXML is read after this call, which stores
            // the page as XML text.
            session.SetPreDataAsXML(new ContextInfo());
            Console.WriteLine("Pre data as XML:");
            Console.WriteLine(session.PreDataAsXML);
        }
    }
}
