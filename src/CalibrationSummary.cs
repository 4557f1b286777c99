/*
 * Holds a summary of one calibration session. The constructor copies each argument into a property
 * that only this class can set, so a summary does not change after it is built. The path string is
 * wrapped in a FileInfo, while every other value is stored as it is given.
 */
using System;
using Valmenex.ValmenexIO;
using System.IO;

namespace Valmenex.ValmenexDB
{
	/// <summary>
    /// A lightweight object for carrying calibration session summaries.
    /// </summary>
    public class CalibrationSummary
    {
        public string CalibrationName { get; private set; }
        public string Description { get; private set; }
        public string PreNotes { get; private set; }
        public string PostNotes { get; private set; }
        public int CalibrationID { get; private set; }
        public IIdentity Identity { get; private set; }
        public ICalibrator Calibrator { get; private set; }
        public IClient Client { get; private set; }
        public IClientLocation Location { get; private set; }
        public IWorkstation Workstation { get; private set; }
        public IDisplays Displays { get; private set; }
        /// <summary>
        /// Stored exactly as passed, with no conversion between local and universal time.
        /// </summary>
        public DateTime Date { get; private set; }
        /// <summary>
        /// The FileInfo constructor throws for a null or empty path, so a summary cannot be built
        /// without a path string.
        /// </summary>
        public FileInfo Path { get; private set; }

        /// <summary>
        /// Creates a lightweight calibration session summary object.
        /// </summary>
        /// <param name="ID"></param>
        /// <param name="name"></param>
        /// <param name="description"></param>
        /// <param name="preNotes"></param>
        /// <param name="postNotes"></param>
        /// <param name="identity"></param>
        /// <param name="calibrator"></param>
        /// <param name="client"></param>
        /// <param name="location"></param>
        /// <param name="workstation"></param>
        /// <param name="display"></param>
        /// <param name="date"></param>
        /// <param name="path"></param>
        public CalibrationSummary(int ID, string name, string description,
                                  string preNotes, string postNotes,
                                  IIdentity identity, ICalibrator calibrator,
                                  IClient client, IClientLocation location,
                                  IWorkstation workstation, IDisplays display,
                                  DateTime date, string path)
        {
            CalibrationID = ID;
            CalibrationName = name;
            Description = description;
            PreNotes = preNotes;
            PostNotes = postNotes;

            Identity = identity;
            Calibrator = calibrator;
            Client = client;
            Location = location;
            Workstation = workstation;
            // The parameter is named display, but it is stored in Displays.
            Displays = display;
            Date = date;
            Path = new FileInfo(path);
        }
    }
}
