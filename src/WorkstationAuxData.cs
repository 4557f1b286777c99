using System.Linq;
using Valmenex.ValmenexIO;

namespace Valmenex.ValmenexDB
{
	/// <summary>
	/// Runtime wrapper around WorkstationAuxData_XML, whose only content is the full colour space
	/// targets.
	/// </summary>
	public class WorkstationAuxData
    {
        #region Manifest Variables      
        /// <summary>
        /// Read/writeable storage for a surround fill value and a number of boarder
        /// patches around the outside of the display.  This is "required" as a 
        /// target and should be stored as XML, but as of 2011-11-20, this software
        /// has not got tat capability yet.
        /// 
        /// Accurately read the current values, and inaccurately read changes made.
        /// </summary>
        public FullColorspaceTargets Targets { get; private set; }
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
        public WorkstationAuxData(WorkstationAuxData_XML restoreData)
        {
            // A fresh WorkstationAuxData_XML leaves TargetsData null, so FullColorspaceTargets
            // must accept a null argument for the never-calibrated case.
            if (restoreData == null)
            {
                restoreData = new WorkstationAuxData_XML(); 
            }
            Targets = new FullColorspaceTargets(restoreData.TargetsData);
        }
        #endregion

        #region Exported Routines
        /// <summary>
        /// Extract the current object properties and create a data object for serialization.
        /// </summary>
        /// <returns>Objects properties to store</returns>
        public WorkstationAuxData_XML GetSaveData()
        {
            // TargetsData is rebuilt from the live Targets on every call rather than kept from
            // construction.
            return new WorkstationAuxData_XML() {
                TargetsData = Targets.GetSaveData()
            };
        }
        #endregion
    } //End class WorkstationAuxData    
}
