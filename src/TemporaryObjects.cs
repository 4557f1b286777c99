using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Valmenex.ValmenexIO;
using ValmenexAppPlatform;

namespace Valmenex.ValmenexDB
{
	/// <summary>
	/// Every string starts empty because CityStateZip trims City, State and Zip. Setting any of
	/// those three to null makes reading CityStateZip throw.
	/// </summary>
	public class TemporaryAddress : IAddress
    {
        public string ContactName { get; set; }
        public string Company { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string CityStateZip { get { return CityStateZipFormat(this.City, this.State, this.Zip); } }
        public string Phone1 { get; set; }
        public string Phone2 { get; set; }
        


        public TemporaryAddress()
        {
            ContactName = "";
            Company = "";
            AddressLine1 = "";
            AddressLine2 = "";
            City = "";
            State = "";
            Zip = "";
            Phone1 = "";
            Phone2 = "";           
        }

        /// <summary>
        /// Inputs are trimmed first. For example, ("Town","ST","12345") gives "Town, ST 12345",
        /// ("","ST","12345") gives "ST 12345", ("Town","","12345") gives "Town, 12345", and all
        /// blanks give "".
        /// </summary>
        public static string CityStateZipFormat(string city, string state, string zip)
        {
            city = city.Trim();
            state = state.Trim();
            zip = zip.Trim();

            bool noCity = String.IsNullOrEmpty(city);
            bool noState = String.IsNullOrEmpty(state);
            bool noZip = String.IsNullOrEmpty(zip);

            string retStr = "";

            if (noCity)
            {
                if (noState == false && noZip == false)
                {
                    retStr = state + " " + zip;
                }
                else
                {
                    // At most one of zip and state is present here, because the case with both was
                    // handled above. Whichever is present is used alone.
                    if (!noZip)
                    { retStr = zip; }

                    if (!noState)
                    { retStr = state; }
                }
            }
            else
            {
                retStr = city;

                if (noState == false && noZip == false)
                {
                    retStr = retStr + ", " + state + " " + zip;
                }
                else
                {
                    if (!noZip)
                    { retStr = retStr + ", " + zip; }

                    if (!noState)
                    { retStr = retStr + ", " + state; }
                }
            }

            return retStr;
        }
    }

    /// <summary>
    /// This is a "fake" calibration session.  It can either be a surrogate
    /// for a real calibration session, or a source to creat a real 
    /// session.  Note that this does not handle the targets data
    /// yet, since those are instantiate with the context data with 
    /// a specific updating mechanism.
    /// </summary>
    public class TemporaryCalibration : INotifyPropertyChanged, IValmenexDataSourceProvider
    {
        #region Private Vars
        private IIdentity _Identity;
        private ICalibrator _Calibrator;
        private IClient _Client;
        private IClientLocation _Location;
        private IWorkstation _Workstation;
        private IDisplays _Display;
        private string _Name;
        private string _Description;
        private string _PreNotes;
        private string _PostNotes;
        private string _PreDataAsXML;
        private string _PostDataAsXML;
        #endregion
        
        #region Model-to-Controler Event
        ///<summary>
        ///  This is an event that allows the calling routine to keep track of any chages to this 
        ///  data object.
        ///</summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        
        #region Constructors
        /// <summary>
        /// This constructor creates an object not attached to any particular GUI,
        /// and for use in test programs.
        /// </summary>
        public TemporaryCalibration()
        {
        }

        /// <summary>
        /// This constructor creates another copy of the source object.  This is
        /// useful in passing data to another class that will use it for display or
        /// updating itself.  The usual behaviour is to update this object when the
        /// other objects are finished, so as not to upset the BindingMechanism.
        /// </summary>
        /// <param name="sourceData">An alternative source of this data.</param>
        public TemporaryCalibration(TemporaryCalibration sourceData)
        {
            // The order follows the setter cascade: Client may fill Location, Location fills
            // Workstation, and Workstation fills Display. The later assignments then restore the
            // source's own choices where they differ. A null sourceData throws. The copy shares
            // the same referenced objects as the source.
            Identity = sourceData.Identity;
            Calibrator = sourceData.Calibrator;
            Client = sourceData.Client;
            Location = sourceData.Location;
            Workstation = sourceData.Workstation;
            Display = sourceData.Display;

            Name = sourceData.Name;
            Description = sourceData.Description;
            PreNotes = sourceData.PreNotes;
            PostNotes = sourceData.PostNotes;
            PreDataAsXML = sourceData.PreDataAsXML;
            PostDataAsXML = sourceData.PostDataAsXML;
        }
        #endregion
                
        #region Properties
        public IIdentity Identity
        {
            get { return _Identity; }
            set
            {
                if (value != _Identity)
                {
                    _Identity = value;
                    OnPropertyChanged("Identity");
                }
            }
        }

        public ICalibrator Calibrator
        {
            get { return _Calibrator; }
            set
            {
                if (value != _Calibrator)
                {
                    _Calibrator = value;
                    OnPropertyChanged("Calibrator");
                }
            }
        }

        public IClient Client
        {
            get { return _Client; }
            set
            {
                if (value != _Client)
                {
                    _Client = value;
                    // The new client is dereferenced here, so assigning null after a client was
                    // set throws NullReferenceException. Nested change events for Display,
                    // Workstation and Location fire before "Client".
                    if (Client.SelectedLocation != null)
                    {
                        Location = Client.SelectedLocation;
                    }
                    OnPropertyChanged("Client");
                }
            }
        }

        public IClientLocation Location
        {
            get { return _Location; }
            set
            {
                if (value != _Location)
                {
                    // A null location falls back to the client's selection, so Client must already
                    // be set. If the result is still null, reading SelectedWorkstation throws.
                    if (value != null)
                    {
                        _Location = value;
                    }
                    else
                    {
                        _Location = Client.SelectedLocation;
                    }

                    Workstation = Location.SelectedWorkstation;

                    OnPropertyChanged("Location");
                }
            }
        }

        public IWorkstation Workstation
        {
            get { return _Workstation; }
            set
            {
                if (value != _Workstation)
                {
                    // A null workstation falls back to the location's selection, so Location must
                    // already be set.
                    if (value != null)
                    {
                        _Workstation = value;
                    }
                    else
                    {
                        _Workstation = Location.SelectedWorkstation;
                    }
                    // If the workstation or its selected display is null, the Display setter
                    // ignores it and the previous display stays.
                    Display = Workstation?.SelectedDisplay;

                    OnPropertyChanged("Workstation");
                }
            }
        }

        public IDisplays Display
        {
            get { return _Display; }
            set
            {
                if (value != _Display)
                {
                    // Null is ignored, so once a display is set it can be replaced but never
                    // cleared.
                    if (value != null)
                    {
                        _Display = value;
                        OnPropertyChanged("Display");
                    }

                }
            }
        }

        public string Name
        {
            get { return _Name; }
            set
            {
                // String inequality compares text, so assigning an equal string raises no event.
                if (value != _Name)
                {
                    _Name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public string Description
        {
            get { return _Description; }
            set
            {
                if (value != _Description)
                {
                    _Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        public string PreNotes
        {
            get { return _PreNotes; }
            set
            {
                if (value != _PreNotes)
                {
                    _PreNotes = value;
                    OnPropertyChanged("PreNotes");
                }
            }
        }

        public string PostNotes
        {
            get { return _PostNotes; }
            set
            {
                if (value != _PostNotes)
                {
                    _PostNotes = value;
                    OnPropertyChanged("PostNotes");
                }
            }
        }

        /// <summary>
        /// The two DataAsXML properties are yet another way of decoupling this data from
        /// the core targets, and allowing for a slight form of polymorphism.  Since the
        /// programs as designed have two pages of sessions data, and each session can be
        /// performed pre and post data collection, this class has a repository for that
        /// ContextInfo IO data in it's native XML form that the program can store/restore
        /// to the appropriate context.
        /// </summary>
        public string PreDataAsXML
        {
            // The setter is private, so only SetPreDataAsXML and the copy constructor change this
            // value. PostDataAsXML below also has a public setter.
            get { return _PreDataAsXML; }
            private set
            {
                if (value != _PreDataAsXML)
                {
                    _PreDataAsXML = value;
                    OnPropertyChanged("PreDataAsXML");
                }
            }
        }

        /// <summary>
        /// GetSerializedData runs outside the try, so a null preData or a failure there propagates
        /// to the caller. Only a serialization failure returns false, and it leaves PreDataAsXML
        /// unchanged.
        /// </summary>
        public bool SetPreDataAsXML ( IContextInfo preData )
        {
            XML_ContextDataContainer temporaryContainer = new XML_ContextDataContainer {
                Data = preData.GetSerializedData ()
            };
            try
            {
                PreDataAsXML = ValmenexXML_Writer.XML_SerializableObjectToString(temporaryContainer);
                return ( true );
            }
            catch( Exception )
            {
                return ( false );
            }
        }//End SetPreDataAsXML method

        public string PostDataAsXML
        {
            get { return _PostDataAsXML; }
            set
            {
                if ( value != _PostDataAsXML )
                {
                    _PostDataAsXML = value;
                    OnPropertyChanged("PostDataAsXML");
                }
            }
        }

        /// <summary>
        /// As with the pre data, only a serialization failure is caught. A null postData throws to
        /// the caller.
        /// </summary>
        public bool SetPostDataAsXML ( IContextInfo postData )
        {
            XML_ContextDataContainer temporaryContainer = new XML_ContextDataContainer {
                Data = postData.GetSerializedData ()
            };
            try
            {
                PostDataAsXML = ValmenexXML_Writer.XML_SerializableObjectToString( temporaryContainer );
                return ( true );
            }
            catch( Exception )
            {
                return ( false );
            }
        }//End SetPostDataAsXML method
        #endregion

        #region Exported Functions
        /// <summary>
        /// Resets the selected location, workstation and display from the client's selections.
        /// </summary>
        public void ResetSelectedFromClient ()
        {
            // The Location setter already cascades to the workstation and display, so the next two
            // lines normally assign equal values and raise no events. Throws when Client or its
            // SelectedLocation is null.
            Location = Client.SelectedLocation;
            Workstation = Client.SelectedLocation.SelectedWorkstation;
            Display = Client.SelectedLocation.SelectedWorkstation?.SelectedDisplay;
        }//End ResetSelectedFromClient method
        #endregion

        #region Private Utility Functions
        protected void OnPropertyChanged ( string propertyName )
        {
            // The handler is copied first so that an unsubscribe between the null check and the
            // call cannot cause a null invocation.
            var tempHandler = PropertyChanged;
            if ( tempHandler != null )
            {
                tempHandler ( this, new PropertyChangedEventArgs ( propertyName ) );
            } //End if (tempHandler != null)
        }
        #endregion

        #region Interface Implementations
        /// <summary>
        /// Each name is resolved against this object's properties through
        /// FieldValueReflectorProperty, using the "Calibration" prefix.
        /// </summary>
        public string[] PropertyNames
        {
            get { return ValmenexDB_PropertyNames.CalibrationSessionNames; }
        }

        public IFieldValue GetPropertyValue(string propertyName)
        {
            return FieldValueReflectorProperty.GetPropertyValue(this, propertyName);
        }
        #endregion
    }

    /// <summary>
    /// XmlRoots to allow for discrete documents, rather than a monolithic 
    /// DB.  All of these are irregular objects that do not have analoges 
    /// in the rest of the library.  Mostly conditional, where sub-objects 
    /// behave differently for the different proram pages.
    /// </summary>
    [XmlRootAttribute("ContextDataContainer")]
    public class XML_ContextDataContainer
    {
        /// <summary>
        /// With no name given, the element is written as "Data".
        /// </summary>
        [XmlElementAttribute]
        public XML_ContextData Data { get; set; }
    }

    /// <summary>
    /// The data of one program page, stored in an XML_ContextDataContainer. Each page fills the
    /// element of its own targets and leaves the other null, which is then not written.
    /// </summary>
    public class XML_ContextData
    {
        [XmlElement]
        public DisplayAuxData_XML DisplayData { get; set; }

        [XmlElement]
        public WorkstationAuxData_XML WorkstationData { get; set; }
    }

    /// <summary>
    /// A program page whose data a session stores through SetPreDataAsXML and SetPostDataAsXML.
    /// </summary>
    public interface IContextInfo
    {
        XML_ContextData GetSerializedData();
    }
}
