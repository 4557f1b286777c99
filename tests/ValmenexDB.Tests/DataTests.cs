/*
 * Unit tests of the library's data objects: logos stored as text in the XML forms, display and
 * workstation targets with their change events and save-and-restore, localized column names read
 * from a definitions document, and an address's city, state and zip line. Round trips use
 * SessionTests.RoundTrip, so each stored form must come back through XmlSerializer with its values
 * intact.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml.Serialization;
using CalibrationExample;
using Valmenex.ValmenexDB;
using Xunit;

namespace ValmenexDB.Tests
{
    public class DataTests
    {
        /// <summary>
        /// A 2 by 2 bitmap with only pixel (1,1) set to red, so a round trip must keep pixel
        /// positions and not just size or colour.
        /// </summary>
        private static Bitmap RedDot()
        {
            var bitmap = new Bitmap(2, 2);
            bitmap.SetPixel(1, 1, Color.Red);
            return bitmap;
        }

        [Fact]
        public void LogosSurviveTheXmlRoundTripAsBase64Png()
        {
            var identity = SessionTests.RoundTrip(new Identity_XML(new Identity { Logo = RedDot() }));
            var calibrator = SessionTests.RoundTrip(new Calibrator_XML(new Calibrator { Logo = RedDot() }));

            foreach (var logo in new[] { identity.Logo, calibrator.Logo })
            {
                // The restored logo must come back as a Bitmap whose (1,1) pixel still matches red
                // by ARGB value.
                var bitmap = Assert.IsType<Bitmap>(logo);
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(1, 1).ToArgb());
            }

            // With no logo the stored text is empty and reading it back gives no image.
            var noLogo = SessionTests.RoundTrip(new Calibrator_XML(new Calibrator()));
            Assert.Equal("", noLogo.LogoString);
            Assert.Null(noLogo.Logo);
        }

        [Fact]
        public void EmptyOrBadLogoStrings()
        {
            var calibrator = new Calibrator_XML { Logo = RedDot() };
            // Empty text clears a calibrator's logo, while the next case expects an identity's
            // logo to stay in place.
            calibrator.LogoString = "";
            Assert.Null(calibrator.Logo);

            var identity = new Identity_XML { Logo = RedDot() };
            identity.LogoString = "";
            Assert.NotNull(identity.Logo);

            // Both setters throw on text that is not Base64, but GetImageEX returns null for the
            // same text.
            Assert.Throws<FormatException>(() => calibrator.LogoString = "not base64!");
            Assert.Throws<FormatException>(() => identity.LogoString = "not base64!");
            Assert.Null(ImageByteConverter.GetImageEX("not base64!"));
        }

        [Fact]
        public void DisplayTargetsDefaultRestoreAndSave()
        {
            var fresh = new DisplayAuxData(null);
            Assert.Equal(new[] { "Red", "Green", "Blue" },
                         new[] { fresh.RedTarget.Key, fresh.GreenTarget.Key, fresh.BlueTarget.Key });
            Assert.Equal(0, fresh.RedTarget.Yn);

            var changed = new List<string>();
            fresh.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);
            // Setting a value equal to the current one raises no event: the second MaxY = 120 and
            // MinY = 0, which equals its starting zero, add nothing, so only one MaxY and one MinY
            // name are recorded.
            fresh.MaxY = 120;
            fresh.MaxY = 120;
            fresh.MinY = 0;
            fresh.MinY = 0.5;
            Assert.Equal(new[] { "MaxY", "MinY" }, changed);

            fresh.RedTarget.x = 0.64;
            // The saved data goes through XML before restoring, so values set after construction
            // must reach both the stored form and the new object.
            var restored = new DisplayAuxData(SessionTests.RoundTrip(fresh.GetSaveData()));
            Assert.Equal(0.64, restored.RedTarget.x);
            Assert.Equal("Blue", restored.BlueTarget.Key);
            Assert.Equal(120, restored.MaxY);
            Assert.Equal(0.5, restored.MinY);
        }

        [Fact]
        public void WorkstationTargetsDefaultRestoreAndSave()
        {
            var fresh = new WorkstationAuxData(null);
            Assert.Equal(0, fresh.Targets.Borders);
            Assert.Equal(0, fresh.Targets.SurroundFill);

            fresh.Targets.Borders = 3;
            fresh.Targets.SurroundFill = 0.2;
            var restored = new WorkstationAuxData(SessionTests.RoundTrip(fresh.GetSaveData()));
            Assert.Equal(3, restored.Targets.Borders);
            Assert.Equal(0.2, restored.Targets.SurroundFill);
        }

        [Fact]
        public void ColumnNamesAreLocalizedFromADefinitionsDocument()
        {
            // A minimal definitions document with one language that maps only Client_Name to
            // Customer.
            const string xml =
                "<DB_Definitions><Definitions><DB_Definition Name=\"English\"><ColumnNames>" +
                "<XmlKeyValueNode Key=\"Client_Name\" Value=\"Customer\" />" +
                "</ColumnNames></DB_Definition></Definitions></DB_Definitions>";
            var definitions = (DB_Definitions)new XmlSerializer(typeof(DB_Definitions)).Deserialize(new StringReader(xml));

            DB_Definition english = Assert.Single(definitions.Definitions);
            Assert.Equal("English", english.Name);
            Assert.Equal("Customer", english.Localize("Client_Name"));
            Assert.Equal("Client_Name", english.Delocalize("Customer"));
            // Names without a mapping pass through unchanged in both directions.
            Assert.Equal("Client_Zip", english.Localize("Client_Zip"));
            Assert.Equal("Zip code", english.Delocalize("Zip code"));
        }

        [Fact]
        public void AddressFormatsCityStateZip()
        {
            // The city is trimmed before formatting, so " Town " becomes "Town".
            var address = new TemporaryAddress { City = " Town ", State = "ST", Zip = "12345" };
            Assert.Equal("Town, ST 12345", address.CityStateZip);
        }

        /// <summary>
        /// A comma follows the city only when something comes after it, a state alone has no
        /// trailing space, and a state of only blanks counts as empty; for example "Town", "",
        /// "12345" gives "Town, 12345".
        /// </summary>
        [Theory]
        [InlineData("", "ST", "12345", "ST 12345")]
        [InlineData("", "", "12345", "12345")]
        [InlineData("", "ST", "", "ST")]
        [InlineData("", " ", "", "")]
        [InlineData("Town", "", "12345", "Town, 12345")]
        [InlineData("Town", "ST", "", "Town, ST")]
        [InlineData("Town", "", "", "Town")]
        public void CityStateZipFormatBranches(string city, string state, string zip, string expected)
        {
            Assert.Equal(expected, TemporaryAddress.CityStateZipFormat(city, state, zip));
        }
    }
}
