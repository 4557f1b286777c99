/*
 * Plain, fully settable implementations of the library's data interfaces, which a caller fills in
 * and passes to the library as its own objects. Client, ClientLocation and Workstation each hold a
 * Selected reference to the next level, forming the chain client, location, workstation, display
 * that a session follows to pick what is being calibrated. Each Address starts as a new
 * TemporaryAddress, so address fields can be read before the caller assigns one. ContextInfo holds
 * a page's display and workstation targets and turns both into one serializable object.
 */
using System.Drawing;
using Valmenex.ValmenexDB;
using Valmenex.ValmenexIO;

namespace CalibrationExample
{
    // The caller's own plain objects, which the library takes through its interfaces.

    public class Identity : IIdentity
    {
        public string Name { get; set; }
        public string URL { get; set; }
        public string Email { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Starts as an empty address rather than null, so its parts can be read before a real one
        /// is assigned.
        /// </summary>
        public IAddress Address { get; set; } = new TemporaryAddress();
        public Image Logo { get; set; }
    }

    public class Calibrator : ICalibrator
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Notes { get; set; }
        public Image Logo { get; set; }
    }

    public class Client : IClient
    {
        public string Name { get; set; }
        public string Email { get; set; }
        public string Notes { get; set; }
        public IAddress Address { get; set; } = new TemporaryAddress();
        public IClientLocation SelectedLocation { get; set; }
    }

    public class ClientLocation : IClientLocation
    {
        public string Name { get; set; }
        public string Notes { get; set; }
        public IAddress Address { get; set; } = new TemporaryAddress();
        public IWorkstation SelectedWorkstation { get; set; }
    }

    public class Workstation : IWorkstation
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public int Displays { get; set; }
        public int Rows { get; set; }
        public int Cols { get; set; }
        public IDisplays SelectedDisplay { get; set; }
    }

    public class Display : IDisplays
    {
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string Serial { get; set; }
        public string Notes { get; set; }
        /// <summary>
        /// Grid position of this display within its workstation's Rows by Cols layout.
        /// </summary>
        public int Row { get; set; }
        public int Col { get; set; }
    }

    /// <summary>
    /// A program page holding a display's and a workstation's targets.
    /// </summary>
    public class ContextInfo : IContextInfo
    {
        /// <summary>
        /// A null restore object starts the targets at their defaults, as for a display never
        /// calibrated before.
        /// </summary>
        public DisplayAuxData DisplayData { get; set; } = new DisplayAuxData(null);
        public WorkstationAuxData WorkstationData { get; set; } = new WorkstationAuxData(null);

        /// <summary>
        /// Combines both parts' save data into the single object stored for the page.
        /// </summary>
        public XML_ContextData GetSerializedData()
        {
            return new XML_ContextData
            {
                DisplayData = DisplayData.GetSaveData(),
                WorkstationData = WorkstationData.GetSaveData()
            };
        }
    }
}
