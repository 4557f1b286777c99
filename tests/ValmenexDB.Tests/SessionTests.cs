/*
 * Unit tests of a calibration session: how setting the client fills the selected location,
 * workstation and display and in what order their change events fire, how fields bind by prefixed
 * names and which are read-only, how a session and a page's targets are stored as XML, and how a
 * summary is built. NewSession gives each test its own object graph, and RoundTrip checks a stored
 * form through XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using CalibrationExample;
using Valmenex.ValmenexDB;
using Valmenex.ValmenexIO;
using Xunit;

namespace ValmenexDB.Tests
{
    public class SessionTests
    {
        /// <summary>
        /// The client's and location's addresses differ, so a test can tell which one a field came
        /// from: Client_CityStateZip gives "Town, 54321" and Location_CityStateZip gives "Town, ST
        /// 12345".
        /// </summary>
        internal static TemporaryCalibration NewSession()
        {
            var display = new Display { Manufacturer = "Acme", Model = "V27", Serial = "S1", Row = 1, Col = 2 };
            var workstation = new Workstation { Name = "Suite", Description = "Two screens", Displays = 2,
                                                Rows = 1, Cols = 2, SelectedDisplay = display };
            var location = new ClientLocation { Name = "Studio", SelectedWorkstation = workstation,
                                                Address = new TemporaryAddress { City = "Town", State = "ST", Zip = "12345" } };
            // Location, Workstation and Display are not set here; they come from the client's
            // selections when Client is assigned.
            return new TemporaryCalibration
            {
                Identity = new Identity { Name = "Colour Works", Address = new TemporaryAddress { Company = "CW Ltd" } },
                Calibrator = new Calibrator { Name = "Sam" },
                Client = new Client { Name = "Bright", SelectedLocation = location,
                                      Address = new TemporaryAddress { Company = "Bright Ltd", City = "Town", Zip = "54321" } },
                Name = "Spring check"
            };
        }

        /// <summary>
        /// Writes with the data's runtime type and reads back as T, so the round trip is meant for
        /// data whose runtime type is T.
        /// </summary>
        internal static T RoundTrip<T>(T data)
        {
            string xml = ValmenexXML_Writer.XML_SerializableObjectToString(data);
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(xml));
        }

        [Fact]
        public void SettingClientSelectsItsLocationWorkstationAndDisplay()
        {
            var source = NewSession();
            var session = new TemporaryCalibration();
            var changed = new List<string>();
            // Records event names in order so the test can check which properties change and in
            // what sequence.
            session.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            session.Client = source.Client;

            var location = source.Client.SelectedLocation;
            // Events are raised from the innermost selection outward: display, workstation,
            // location, then client.
            Assert.Equal(new[] { "Display", "Workstation", "Location", "Client" }, changed);
            Assert.Same(location, session.Location);
            Assert.Same(location.SelectedWorkstation, session.Workstation);
            Assert.Same(location.SelectedWorkstation.SelectedDisplay, session.Display);

            // The copy shares the source's objects rather than cloning them, as Assert.Same shows.
            var copy = new TemporaryCalibration(source);
            Assert.Same(source.Workstation, copy.Workstation);
            Assert.Same(source.Display, copy.Display);
            Assert.Equal("Spring check", copy.Name);

            session.Workstation = new Workstation { SelectedDisplay = new Display() };
            // Resetting reads the selections from the client again, replacing the workstation and
            // display set by hand.
            session.ResetSelectedFromClient();
            Assert.Same(location.SelectedWorkstation, session.Workstation);
            Assert.Same(location.SelectedWorkstation.SelectedDisplay, session.Display);

            // A location without a selected workstation clears the workstation and keeps the display.
            session.Location = new ClientLocation();
            Assert.Null(session.Workstation);
            Assert.Same(location.SelectedWorkstation.SelectedDisplay, session.Display);
            session.Workstation = location.SelectedWorkstation;
            ((Client)source.Client).SelectedLocation = new ClientLocation();
            session.ResetSelectedFromClient();
            Assert.Null(session.Workstation);
        }

        [Fact]
        public void FieldsBindByTypeAndPropertyName()
        {
            var session = NewSession();
            var changed = new List<string>();
            session.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            // The first property name is the session's Name, which is writable.
            IFieldValue name = session.GetPropertyValue(session.PropertyNames[0]);
            Assert.False(name.ReadOnly);
            // The write goes through the session's setter, so exactly one Name event is raised.
            name.Value = "Autumn check";
            Assert.Equal("Autumn check", session.Name);
            Assert.Equal(new[] { "Name" }, changed);

            // A CityStateZip suffix is read from the object's Address, not from the object itself.
            Assert.Equal("Town, 54321", FieldValueReflectorProperty.GetPropertyValue(session.Client, "Client_CityStateZip").Value);
            Assert.Equal("Town, ST 12345", FieldValueReflectorProperty.GetPropertyValue(session.Location, "Location_CityStateZip").Value);
            Assert.Equal("CW Ltd", FieldValueReflectorProperty.GetPropertyValue(session.Identity, "Identity_Company").Value);
            Assert.Equal("2", FieldValueReflectorProperty.GetPropertyValue(session.Workstation, "Workstation_Displays").Value);

            IFieldValue clientName = FieldValueReflectorProperty.GetPropertyValue(session.Client, "Client_Name");
            Assert.Equal("Bright", clientName.Value);
            // Client fields are read-only even though Client's Name has a public setter, so the
            // write below leaves the name unchanged.
            Assert.True(clientName.ReadOnly);
            clientName.Value = "Other";
            Assert.Equal("Bright", session.Client.Name);
        }

        /// <summary>
        /// The name must start with the object's own prefix, exact in case, then an underscore and
        /// a property the object has; any other form, such as Location_Name on a client, reads as
        /// "". Extra segments after the property name are ignored, so "Client_Name_Extra" still
        /// gives "Bright".
        /// </summary>
        [Theory]
        [InlineData("", "")]
        [InlineData("   ", "")]
        [InlineData("ClientName", "")]
        [InlineData("Customer_Name", "")]
        [InlineData("client_Name", "")]
        [InlineData("Location_Name", "")]
        [InlineData("Client_Unknown", "")]
        [InlineData("Client_Name_Extra", "Bright")]
        public void FieldNameParsingRules(string fieldName, string expected)
        {
            var client = NewSession().Client;
            Assert.Equal(expected, FieldValueReflectorProperty.GetPropertyValue(client, fieldName).Value);
        }

        /// <summary>
        /// Implements only ICalibration, so Calibration_XML is tested from the interface, with a
        /// set Date and the location given as ClientLocation.
        /// </summary>
        private class StoredCalibration : ICalibration
        {
            public string Name { get; set; }
            public string Description { get; set; }
            public string PreNotes { get; set; }
            public string PostNotes { get; set; }
            public IIdentity Identity { get; set; }
            public ICalibrator Calibrator { get; set; }
            public IClient Client { get; set; }
            public IClientLocation ClientLocation { get; set; }
            public IWorkstation Workstation { get; set; }
            public IDisplays Display { get; set; }
            public DateTime Date { get; set; }
        }

        [Fact]
        public void SessionIsSavedAsXml()
        {
            var session = NewSession();
            // The whole chain is stored, down to the display's serial and grid column.
            var saved = RoundTrip(new Calibration_XML(session));

            Assert.Equal("Spring check", saved.Name);
            Assert.Equal("CW Ltd", saved.Identity.Address.Company);
            Assert.Equal("Sam", saved.Calibrator.Name);
            Assert.Equal("Bright", saved.Client.Name);
            Assert.Equal("54321", saved.Client.Address.Zip);
            Assert.Equal("ST", saved.ClientLocation.Address.State);
            Assert.Equal("Two screens", saved.Workstation.Description);
            Assert.Equal(2, saved.Workstation.Cols);
            Assert.Equal("S1", saved.Display.Serial);
            Assert.Equal(2, saved.Display.Col);

            var date = new DateTime(2020, 5, 6, 7, 8, 9);
            var stored = new StoredCalibration { Name = "Stored", Identity = session.Identity, Calibrator = session.Calibrator,
                                                 Client = session.Client, ClientLocation = session.Location,
                                                 Workstation = session.Workstation, Display = session.Display, Date = date };
            var fromInterface = RoundTrip(new Calibration_XML(stored));
            Assert.Equal(date, fromInterface.Date);
            Assert.Equal("Studio", fromInterface.ClientLocation.Name);
        }

        [Fact]
        public void PreAndPostDataHoldThePageTargets()
        {
            // A page with one display value and one workstation value changed from their defaults,
            // so both can be found in the stored XML.
            var session = NewSession();
            var page = new ContextInfo();
            page.DisplayData.MaxY = 120;
            page.WorkstationData.Targets.Borders = 4;

            // Both calls return true; the same page is stored as the pre and the post data.
            Assert.True(session.SetPreDataAsXML(page));
            Assert.True(session.SetPostDataAsXML(page));

            foreach (var xml in new[] { session.PreDataAsXML, session.PostDataAsXML })
            {
                // The stored text is an XML_ContextDataContainer whose Data holds the page, with
                // the workstation's targets under TargetsData.
                var container = (XML_ContextDataContainer)new XmlSerializer(typeof(XML_ContextDataContainer))
                                                              .Deserialize(new StringReader(xml));
                Assert.Equal(120, container.Data.DisplayData.MaxY);
                Assert.Equal("Green", container.Data.DisplayData.GreenTarget.Key);
                Assert.Equal(4, container.Data.WorkstationData.TargetsData.Borders);
            }
        }

        [Fact]
        public void SummaryIsBuiltFromSessionParts()
        {
            var session = NewSession();
            var date = new DateTime(2021, 1, 2);
            // The summary takes the session's parts one by one, with an ID first and a date and a
            // file path at the end.
            var summary = new CalibrationSummary(7, session.Name, session.Description, session.PreNotes,
                                                 session.PostNotes, session.Identity, session.Calibrator,
                                                 session.Client, session.Location, session.Workstation,
                                                 session.Display, date, Path.Combine("sessions", "spring.xml"));

            Assert.Equal(7, summary.CalibrationID);
            Assert.Equal("Spring check", summary.CalibrationName);
            Assert.Same(session.Display, summary.Displays);
            // Path gives only the file name through Name, with the folder dropped.
            Assert.Equal("spring.xml", summary.Path.Name);
            // A summary with every part empty and an empty path is rejected with
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => new CalibrationSummary(0, null, null, null, null, null, null,
                                                                          null, null, null, null, date, ""));
        }
    }
}
