using System.ComponentModel;
using System.Xml.Serialization;

namespace Valmenex.ValmenexIO
{
    /// <summary>
    /// The primary colours of a display's gamut. Their names key the colour targets.
    /// </summary>
    public enum GamutColor
    {
        Red, Green, Blue
    }

    /// <summary>
    /// XML storage of one colour target: its chromaticity x, y and its luminance Yn.
    /// </summary>
    public class XML_SingleColorTarget
    {
        [XmlAttribute]
        public string Key { get; set; }

        [XmlAttribute]
        public double x { get; set; }

        [XmlAttribute]
        public double y { get; set; }

        [XmlAttribute]
        public double Yn { get; set; }
    }

    /// <summary>
    /// Runtime counterpart of XML_SingleColorTarget. Each setter raises PropertyChanged only when
    /// the value changes.
    /// </summary>
    public class SingleColorTarget : INotifyPropertyChanged
    {
        #region Private Vars
        private string _Key;
        private double _x, _y, _Yn;
        #endregion

        #region INotifyPropertyChanged Changed Event
        /// <summary>
        /// This is an event that allows the calling routine to keep track of any changes
        /// made to this data object.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Constructor
        /// <summary>
        /// Subscribes changeHandler, when it is not null, before the restore data is set, so the
        /// handler sees each value that differs from the defaults.
        /// </summary>
        /// <param name="changeHandler">An optional handler for the change events.</param>
        /// <param name="restoreData">Stored data from a previous session.</param>
        public SingleColorTarget(PropertyChangedEventHandler changeHandler, XML_SingleColorTarget restoreData)
        {
            if (changeHandler != null)
            {
                PropertyChanged += changeHandler;
            }//End if (changeHandler != null)

            Key = restoreData.Key;
            x = restoreData.x;
            y = restoreData.y;
            Yn = restoreData.Yn;
        }
        #endregion

        #region Property Getter/Sertter
        public string Key
        {
            get { return _Key; }
            set
            {
                if (value != _Key)
                {
                    _Key = value;
                    OnPropertyChanged("Key");
                }
            }
        }

        public double x
        {
            get { return _x; }
            set
            {
                if (value != _x)
                {
                    _x = value;
                    OnPropertyChanged("x");
                }
            }
        }

        public double y
        {
            get { return _y; }
            set
            {
                if (value != _y)
                {
                    _y = value;
                    OnPropertyChanged("y");
                }
            }
        }

        public double Yn
        {
            get { return _Yn; }
            set
            {
                if (value != _Yn)
                {
                    _Yn = value;
                    OnPropertyChanged("Yn");
                }
            }
        }
        #endregion

        #region Protected Routines
        protected void OnPropertyChanged(string propertyName)
        {
            var tempHandler = PropertyChanged;
            if (tempHandler != null)
            {
                tempHandler(this, new PropertyChangedEventArgs(propertyName));
            } //End if (tempHandler != null)
        }
        #endregion

        #region Exported Functions
        /// <summary>
        /// Creates a data object of the current values for serialization.
        /// </summary>
        public XML_SingleColorTarget GetXMLData()
        {
            return new XML_SingleColorTarget { Key = Key, x = x, y = y, Yn = Yn };
        }
        #endregion
    }

    /// <summary>
    /// XML storage of a display's initial settings. DisplayAuxData passes it through unchanged.
    /// </summary>
    public class XML_DisplayInit
    {
    }

    /// <summary>
    /// XML storage of a workstation's surround fill value and its number of border patches.
    /// </summary>
    public class FullColorspaceTargets_XML
    {
        [XmlAttribute]
        public double SurroundFill { get; set; }

        [XmlAttribute]
        public int Borders { get; set; }
    }

    /// <summary>
    /// Runtime counterpart of FullColorspaceTargets_XML.
    /// </summary>
    public class FullColorspaceTargets
    {
        /// <summary>
        /// A null restore object means a workstation that has never been calibrated, and both
        /// values then start at zero.
        /// </summary>
        /// <param name="restoreData">Stored data from a previous session, or null.</param>
        public FullColorspaceTargets(FullColorspaceTargets_XML restoreData)
        {
            if (restoreData != null)
            {
                SurroundFill = restoreData.SurroundFill;
                Borders = restoreData.Borders;
            }//End if (restoreData != null)
        }

        public double SurroundFill { get; set; }

        public int Borders { get; set; }

        /// <summary>
        /// Creates a data object of the current values for serialization.
        /// </summary>
        public FullColorspaceTargets_XML GetSaveData()
        {
            return new FullColorspaceTargets_XML { SurroundFill = SurroundFill, Borders = Borders };
        }
    }
}
