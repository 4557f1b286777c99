using System;
using System.Drawing;
using System.Xml.Serialization;
using Valmenex.ValmenexIO;

namespace Valmenex.ValmenexDB
{
	public class Address_XML
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor to read documents back. The same
        /// holds for each XML class in this file.
        /// </summary>
        public Address_XML () { }
        //---------------------------------------------------------------------------------------
        // Pass-through constructor to assing values from a Calibration object to 
        // be stored.
        //---------------------------------------------------------------------------------------
        public Address_XML ( IAddress source )
        {
            // A null source throws. CityStateZip is not stored, because it is derived from City,
            // State and Zip.
            this.ContactName = source.ContactName;
            this.Company = source.Company;
            this.AddressLine1 = source.AddressLine1;
            this.AddressLine2 = source.AddressLine2;
            this.City = source.City;
            this.State = source.State;
            this.Zip = source.Zip;
            this.Phone1 = source.Phone1;
            this.Phone2 = source.Phone2;
        }//End Constructor

        /// <summary>
        /// Attributes with a null value are not written, and a missing attribute is read back as
        /// null. TemporaryAddress-style formatting would then need non-null text.
        /// </summary>
        [XmlAttribute]
        public string ContactName { get; set; }

        [XmlAttribute]
        public string Company { get; set; }

        [XmlAttribute]
        public string AddressLine1 { get; set; }
            
        [XmlAttribute]
        public string AddressLine2 { get; set; }

        [XmlAttribute]
        public string City { get; set; }

        [XmlAttribute]
        public string State { get; set; }

        [XmlAttribute]
        public string Zip { get; set; }

        [XmlAttribute]
        public string Phone1 { get; set; }

        [XmlAttribute]
        public string Phone2 { get; set; }
    }

    // Assumes that the properties are nullable objects, othewise conditional
    // statements will use the default values regardless of what is actually
    // in the XML object or the SQL query result.
    public class Calibration_XML
    {
        public Calibration_XML () { }

        /// <summary>
        /// Pass-through constructor to assing values from a Calibration object to be stored.
        /// </summary>
        /// <param name="source">This source object uses a reference type for storage.</param>
        public Calibration_XML ( TemporaryCalibration source )
        {
            // The date is the moment this object is built, in local time. The ICalibration
            // overload keeps the source's Date instead. Every nested constructor dereferences its
            // source, so a null sub-object throws.
            this.Name = source.Name;
            this.Identity = new Identity_XML ( source.Identity );
            this.Calibrator = new Calibrator_XML ( source.Calibrator );
            this.Client = new Client_XML ( source.Client );
            this.ClientLocation = new ClientLocation_XML ( source.Location );
            this.Workstation = new Workstation_XML ( source.Workstation );
            this.Display = new Display_XML ( source.Display );

            this.Date = DateTime.Now;
            this.Description = source.Description;

            this.PreNotes = source.PreNotes;
            this.PostNotes = source.PostNotes;
        }//End Constructor

        //---------------------------------------------------------------------------------------
        // Pass-through constructor to assing values from a Calibration object to 
        // be stored.
        //---------------------------------------------------------------------------------------
        public Calibration_XML( ICalibration source )
        {
            this.Name = source.Name;
            this.Identity = new Identity_XML ( source.Identity );
            this.Calibrator = new Calibrator_XML ( source.Calibrator );
            this.Client = new Client_XML ( source.Client );
            // ICalibration names this member ClientLocation, while TemporaryCalibration calls it
            // Location.
            this.ClientLocation = new ClientLocation_XML ( source.ClientLocation );
            this.Workstation = new Workstation_XML ( source.Workstation );
            this.Display = new Display_XML ( source.Display );

            this.Date = source.Date;
            this.Description = source.Description;

            this.PreNotes = source.PreNotes;
            this.PostNotes = source.PostNotes;
        }

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// Choosing XmlElement or XmlAttribute fixes the document layout. Switching one changes the
        /// file format, and existing files then lose that value on reading.
        /// </summary>
        [XmlElement]
        public Identity_XML Identity { get; set; }

        [XmlElement]
        public Calibrator_XML Calibrator { get; set; }

        [XmlElement]
        public Client_XML Client { get; set; }

        [XmlElement]
        public ClientLocation_XML ClientLocation { get; set; }

        [XmlElement]
        public Workstation_XML Workstation { get; set; }

        [XmlElement]
        public Display_XML Display { get; set; }

        [XmlElement]
        public DateTime Date { get; set; }

        [XmlElement]
        public string Description { get; set; }

        [XmlElement]
        public string PreNotes { get; set; }

        [XmlElement]
        public string PostNotes { get; set; }
    }

    /// <summary>
    /// LogoString and Logo are kept in step, and whichever was set last defines both. Only
    /// LogoString is written, as base64 PNG text.
    /// </summary>
    public class Calibrator_XML
    {
        private string _LogoString;
        private Image _Logo;

        public Calibrator_XML () { }

        //---------------------------------------------------------------------------------------
        // Pass-through constructor to assing values from a Calibration object to 
        // be stored.
        //---------------------------------------------------------------------------------------
        public Calibrator_XML ( ICalibrator source )
        {
            this.Name = source.Name;            
            this.Email = source.Email;            
            this.Phone = source.Phone;            
            this.Notes = source.Notes;            
            // A null source logo is encoded as zero bytes, so the stored LogoString then decodes
            // to no image.
            this.Logo = source.Logo;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Email { get; set; }

        [XmlAttribute]
        public string Phone { get; set; }

        [XmlElement]
        public string Notes { get; set; }

        [XmlElement]
        public string LogoString 
        { 
            get { return _LogoString; }
            set
            {
                _LogoString = value;
                // A null or malformed string throws out of this setter and so out of
                // deserialization. A string that decodes to no bytes sets Logo to null.
                var tempByteArray = Convert.FromBase64String ( value );
                _Logo = ImageByteConverter.GetImageEX ( tempByteArray );
            }
        }

        [XmlIgnore]
        public Image Logo
        {
            get { return _Logo; }
            set
            {
                _Logo = value;
                byte[] tempByteArray = ImageByteConverter.GetBytes ( value );
                // Logo keeps the caller's image object, while the string holds PNG bytes from a
                // clone of it.
                _LogoString = Convert.ToBase64String ( tempByteArray );
            }
        }
    }

    public class ClientLocation_XML
    {
        // Default XML Constructor - initially empty property values.
        public ClientLocation_XML () { }

        //---------------------------------------------------------------------------------------
        // Pass-through constructor to assing values from a Calibration object to 
        // be stored.
        //---------------------------------------------------------------------------------------
        public ClientLocation_XML( IClientLocation source )
        {
            // Name is an attribute here, but Client_XML writes Name as an element.
            Name = source.Name;
            Address = new Address_XML ( source.Address );
            Notes = source.Notes;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement]
        public string Notes { get; set; }

        /// <summary>
        /// Embedded Address type.
        /// </summary>
        [XmlElement]
        public Address_XML Address { get; set; }
    }

    public class Client_XML
    {
        public Client_XML () { }
        //---------------------------------------------------------------------------------------
        // Pass-through constructor to assing values from a Calibration object to 
        // be stored.
        //---------------------------------------------------------------------------------------
        public Client_XML( IClient source )
        {
            Name = source.Name;
            Address = new Address_XML(source.Address);
            Notes = source.Notes;
            Email = source.Email;
        }

        /// <summary>
        /// Unlike the other classes in this file, Name is written as an element.
        /// </summary>
        [XmlElement]
        public string Name { get; set; }

        [XmlElement]
        public Address_XML Address { get; set; }

        [XmlElement]
        public string Notes { get; set; }

        [XmlElement]
        public string Email { get; set; }
       
    }

    public class Display_XML
    {
        public Display_XML () { }
        //---------------------------------------------------------------------------------------
        // Pass-through constructor to assing values from a Calibration object to 
        // be stored.
        //---------------------------------------------------------------------------------------
        public Display_XML( IDisplays source )
        {
            Manufacturer = source.Manufacturer;
            Model = source.Model;
            Serial = source.Serial;
            Notes = source.Notes;
            // Row and Col are integers, so they are always written, and a missing attribute reads
            // back as 0.
            Row = source.Row;
            Col = source.Col;
        }

        [XmlAttribute]
        public string Manufacturer { get; set; }

        [XmlAttribute]
        public string Model { get; set; }

        [XmlAttribute]
        public string Serial { get; set; }

        [XmlAttribute]
        public int Row { get; set; }

        [XmlAttribute]
        public int Col { get; set; }

        [XmlElement]
        public string Notes { get; set; }
    }

    public class Workstation_XML
    {
        public Workstation_XML () { }
        //---------------------------------------------------------------------------------------
        // Pass-through constructor to assing values from a Calibration object to 
        // be stored.
        //---------------------------------------------------------------------------------------
        public Workstation_XML( IWorkstation source )
        {
            Name = source.Name;
            Description = source.Description;
            Displays = source.Displays;
            Rows = source.Rows;
            Cols = source.Cols;
        }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public int Displays { get; set; }

        [XmlAttribute]
        public int Rows { get; set; }

        [XmlAttribute]
        public int Cols { get; set; }

        [XmlElement]
        public string Description { get; set; }
    }

    public class Identity_XML
    {
        #region Private Vars

        private string _LogoString;
        private Image _Logo;

        #endregion

        // Default XML Constructor - initially empty property values.
        public Identity_XML () { }
        //---------------------------------------------------------------------------------------
        // Pass-through constructor to assing values from a Calibration object to 
        // be stored.
        //---------------------------------------------------------------------------------------
        public Identity_XML( IIdentity source )
        {
            Address = new Address_XML ( source.Address );
            Name = source.Name;
            URL = source.URL;
            Email = source.Email;
            Notes = source.Notes;
            Logo = source.Logo;
        }

        /// <summary>
        /// Embedded Address type.
        /// </summary>
        [XmlElement]
        public Address_XML Address { get; set; }

        [XmlElement]
        public string Notes { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string URL { get; set; }

        [XmlAttribute]
        public string Email { get; set; }

        [XmlElement]
        public string LogoString
        {
            get { return _LogoString; }
            set
            {
                _LogoString = value;
                byte[] tempByteArray = Convert.FromBase64String(value);

                // Unlike Calibrator_XML, a string that decodes to no bytes leaves the previous
                // Logo in place instead of clearing it. Malformed or null text still throws from
                // FromBase64String.
                if (tempByteArray.Length > 0)
                {
                    _Logo = ImageByteConverter.GetImageEX(tempByteArray);
                }
            }
        }

        [XmlIgnore]
        public Image Logo
        {
            get { return _Logo; }
            set
            {
                // The image itself is kept by reference. Only the string is built from a PNG copy.
                _Logo = value;
                byte[] tempByteArray = ImageByteConverter.GetBytes(value);
                _LogoString = Convert.ToBase64String(tempByteArray);
            }
        }
    }

    /// <summary>
    /// This class is the XML deserialize/serialize storage bin for
    /// the filter and instrument data.  
    /// 
    /// RedTarget, GreenTarget, and BlueTarget are needed 
    /// as source for the profile generator.
    /// MinY, and MaxY is needed
    /// The remaining properties are not needed - instead X, Y, and Z 
    /// determines what filter and instrument are currently active.  The 
    /// calibration object stores the serial #, etc., so if that info 
    /// needs to be shown/changed, it is available.
    /// </summary>
    [XmlRootAttribute("DisplayData")]
    public class DisplayAuxData_XML
    {
        /// <summary>
        /// Read/writeable storage for RedTarget values and white point.
        /// 
        /// Accurately read the current values, and accurately read changes made.
        /// </summary>
        [XmlElementAttribute("RedTarget")]
        public XML_SingleColorTarget RedTarget { get; set; }

        /// <summary>
        /// Read/writeable storage for GreenTarget values and white point.
        /// 
        /// Accurately read the current values, and accurately read changes made.
        /// </summary>
        [XmlElementAttribute("GreenTarget")]
        public XML_SingleColorTarget GreenTarget { get; set; }

        /// <summary>
        /// Read/writeable storage for BlureTarget values and white point.
        /// 
        /// Accurately read the current values, and accurately read changes made.
        /// </summary>
        [XmlElementAttribute("BlureTarget")]
        public XML_SingleColorTarget BlueTarget { get; set; }

        /// <summary>
        /// Til somebody shows me a real use for this propert, it will stay
        /// at 0.
        /// </summary>
        [XmlAttributeAttribute("MinY")]
        public double MinY { get; set; }

        /// <summary>
        /// ANSI Min. Contrast property.
        /// </summary>
        [XmlAttributeAttribute("MaxY")]
        public double MaxY { get; set; }

        /// <summary>
        /// Element and attribute names come from the attribute arguments, not from the property
        /// names. Renaming a property keeps old files readable, but changing an attribute argument
        /// does not.
        /// </summary>
        [XmlElementAttribute("DisplayInit")]
        public XML_DisplayInit DisplayInit { get; set; }
    }

    /// <summary>
    /// This class is the XML deserialize/serialize storage bin for
    /// the surround fill and number of boarders.
    /// </summary>
    [XmlRootAttribute("WorkstationData")]
    public class WorkstationAuxData_XML
    {
        /// <summary>
        /// These targets are used by Valmenex Workstation, and no other, and
        /// are significant as they allow the calibration of the surroundings
        /// of a workstation at VALMENEX standards.
        /// </summary>
        [XmlElement]
        public FullColorspaceTargets_XML TargetsData { get; set; }
    }
}
