using System.Linq;
using Valmenex.ValmenexIO;
using System.ComponentModel;
using ValmenexAppPlatform;

namespace Valmenex.ValmenexDB
{
	/// <summary>
	/// Runtime counterpart of DisplayAuxData_XML. It holds the three colour targets, MinY/MaxY and
	/// the display init data, and builds a new XML object on each save.
	/// </summary>
	public class DisplayAuxData : INotifyPropertyChanged
    {
        #region Manifest Variables
        private double _MinY, _MaxY;

        /// <summary>
        /// Read/writeable storage for RedTarget values and white point.
        /// 
        /// Accurately read the current values, and inaccurately read changes made.
        /// </summary>
        public SingleColorTarget RedTarget { get; private set; }

        /// <summary>
        /// Read/writeable storage for GreenTarget values and white point.
        /// 
        /// Accurately read the current values, and inaccurately read changes made.
        /// </summary>
        public SingleColorTarget GreenTarget { get; private set; }

        /// <summary>
        /// Read/writeable storage for BlueTarget values and white point.
        /// 
        /// Accurately read the current values, and inaccurately read changes made.
        /// </summary>
        public SingleColorTarget BlueTarget { get; private set; }
        #endregion

        #region INotifyPropertyChanged Changed Event
        //This event needs to be here do to the property change event that will occur 
        //during the intitalization sequence.
        /// <summary>
        /// This is an event that allows the calling routine to keep track of any chages 
        /// made to this data object.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Constructor
        /// <summary>
        /// Allows this object to be created with an initial set of restore data, making
        /// any change to the data programitically.
        /// 
        /// If the calling class passes in null, this object will create default display
        /// attributes, assuming that this workstation has not been calibrated before (by
        /// this software).
        /// </summary>
        /// <param name="restoreData">Stored data from a previous sesstion.</param>
        public DisplayAuxData(DisplayAuxData_XML restoreData)
        {
            // A null restore object means a display that has never been calibrated. Each target
            // then starts at x, y and Yn of zero and is keyed by its gamut colour name.
            if (restoreData == null)
            {
                restoreData = new DisplayAuxData_XML();
                restoreData.RedTarget = new XML_SingleColorTarget { x = 0, y = 0, Yn = 0, 
                                                                    Key = GamutColor.Red.ToString() };
                restoreData.GreenTarget = new XML_SingleColorTarget { x = 0, y = 0, Yn = 0,
                                                                      Key = GamutColor.Green.ToString() };
                restoreData.BlueTarget = new XML_SingleColorTarget { x = 0, y = 0, Yn = 0, 
                                                                     Key = GamutColor.Blue.ToString() };
            }

            // These setters raise PropertyChanged during construction, but no subscriber can be
            // attached yet. OnPropertyChanged tolerates having no handler, so those events reach
            // no one.
            RedTarget = new SingleColorTarget(null,restoreData.RedTarget);
            GreenTarget = new SingleColorTarget(null, restoreData.GreenTarget);
            BlueTarget = new SingleColorTarget(null, restoreData.BlueTarget);

            // With a fresh restore object both values are 0, the same as the backing fields, so
            // the setters raise no change event here.
            MinY = restoreData.MinY;
            MaxY = restoreData.MaxY;

            DisplayInit = restoreData.DisplayInit;
        }
        #endregion

        #region Property Getter/Sertter
        /// <summary>
        /// A double value to the essential white point target property.  Processes user driven
        /// change events after initialization.
        /// </summary>
        public double MinY
        {
            get { return _MinY; }
            set
            {
                // The event fires only when the value differs. NaN never equals itself, so
                // assigning NaN raises the event every time, even if NaN is already stored.
                if (value != _MinY)
                {
                    _MinY = value;
                    OnPropertyChanged("MinY");
                }
            }
        }

        /// <summary>
        /// A double value to the essential white point target property.  Processes user driven
        /// change events after initialization.
        /// </summary>
        public double MaxY
        {
            get { return _MaxY; }
            set
            {
                if (value != _MaxY)
                {
                    _MaxY = value;
                    OnPropertyChanged("MaxY");
                }
            }
        }

        public XML_DisplayInit DisplayInit { get; set; }
         
        #endregion

        #region Protected Routines
        /// <summary>
        /// Routine to send a change event to all other registered classes.
        /// </summary>
        /// <param name="propertyName">A string noting wich property was changed.</param>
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
        /// Extract the current object properties and create a data object for serialization.
        /// </summary>
        /// <returns>Objects properties to store</returns>
        public DisplayAuxData_XML GetSaveData()
        {
            
            // The targets are converted through their own GetXMLData calls. DisplayInit is handed
            // over as the same reference that the property holds.
            return new DisplayAuxData_XML
            {
                RedTarget = RedTarget.GetXMLData(),
                GreenTarget = GreenTarget.GetXMLData(),
                BlueTarget = BlueTarget.GetXMLData(),
                MaxY = MaxY,
                MinY = MinY,
                DisplayInit = DisplayInit
            };
        }
        #endregion

    } //End class DisplayAuxData
}
