using System;
using System.Drawing;

namespace Valmenex.ValmenexIO
{
    /// <summary>
    /// A postal address with contact details. FieldValueReflectorProperty routes a field name to
    /// the Address child when its suffix is one of these property names.
    /// </summary>
    public interface IAddress
    {
        string ContactName { get; }
        string Company { get; }
        string AddressLine1 { get; }
        string AddressLine2 { get; }
        string City { get; }
        string State { get; }
        string Zip { get; }
        string CityStateZip { get; }
        string Phone1 { get; }
        string Phone2 { get; }
    }

    /// <summary>
    /// The business that performs the calibration, as printed on its reports.
    /// </summary>
    public interface IIdentity
    {
        string Name { get; }
        string URL { get; }
        string Email { get; }
        string Notes { get; }
        IAddress Address { get; }
        Image Logo { get; }
    }

    /// <summary>
    /// The person who performs the calibration.
    /// </summary>
    public interface ICalibrator
    {
        string Name { get; }
        string Email { get; }
        string Phone { get; }
        string Notes { get; }
        Image Logo { get; }
    }

    /// <summary>
    /// A client, with the location currently selected among its locations.
    /// </summary>
    public interface IClient
    {
        string Name { get; }
        string Email { get; }
        string Notes { get; }
        IAddress Address { get; }
        IClientLocation SelectedLocation { get; }
    }

    /// <summary>
    /// One site of a client, with the workstation currently selected there.
    /// </summary>
    public interface IClientLocation
    {
        string Name { get; }
        string Notes { get; }
        IAddress Address { get; }
        IWorkstation SelectedWorkstation { get; }
    }

    /// <summary>
    /// A workstation with Displays displays laid out in a grid of Rows by Cols, and the display
    /// currently selected.
    /// </summary>
    public interface IWorkstation
    {
        string Name { get; }
        string Description { get; }
        int Displays { get; }
        int Rows { get; }
        int Cols { get; }
        IDisplays SelectedDisplay { get; }
    }

    /// <summary>
    /// One display of a workstation, at its Row and Col of the workstation's grid.
    /// </summary>
    public interface IDisplays
    {
        string Manufacturer { get; }
        string Model { get; }
        string Serial { get; }
        string Notes { get; }
        int Row { get; }
        int Col { get; }
    }

    /// <summary>
    /// A stored calibration session. The session's location is named ClientLocation here.
    /// </summary>
    public interface ICalibration
    {
        string Name { get; }
        string Description { get; }
        string PreNotes { get; }
        string PostNotes { get; }
        IIdentity Identity { get; }
        ICalibrator Calibrator { get; }
        IClient Client { get; }
        IClientLocation ClientLocation { get; }
        IWorkstation Workstation { get; }
        IDisplays Display { get; }
        DateTime Date { get; }
    }
}
