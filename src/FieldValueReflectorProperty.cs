using System;
using System.Collections.Generic;
using System.Reflection;
using Valmenex.ValmenexIO;
using System.Linq;
using ValmenexAppPlatform;
namespace Valmenex.ValmenexDB
{
	/// <summary>
    /// This static class is mostly to allow for different DBs in the future.
    /// </summary>
    public static class FieldValueReflectorProperty
    {
        // List of all the properties in the IAddress interface, which are shared by three
        // different types, but does not fully cover the other members of those interfaces.
        private static readonly string[] addressFieldNames =
                typeof(IAddress).GetProperties().Select(prop => prop.Name).ToArray();

        /// <summary>
        /// The prefix of each field name is parsed into this enum. Renaming a member silently turns
        /// every name with the old prefix into an empty value.
        /// </summary>
        private enum PropNameTypes
        {
            Identity,Calibrator,Client,Location,Workstation,Display,Calibration
        }

        /// <summary>
        /// Returns a FieldValue object for binding an object to the data view.  This
        /// is mostly for GUI ease-of-use, but against one of the three object types that 
        /// have an IAddress interface, it will instead delegate to the child address object
        /// when the propertyName belongs to the IAddress interface.
        /// 
        /// The propertyName is expected in the form "Type_Property"; if the type prefix does
        /// not match the owner object, an empty value is returned.
        /// </summary>
        /// <param name="ownerObj"></param>
        /// <param name="propertyName"></param>
        /// <returns></returns>
        public static IFieldValue GetPropertyValue ( object ownerObj, string propertyName )
        {
            // This empty value is what the caller gets back for a blank name, a name without an
            // underscore, an unknown prefix, or an owner of the wrong type.
            IFieldValue fieldValue = new StringFieldValue ( "" );

            if ( !string.IsNullOrWhiteSpace(propertyName) )
            {
                // Only the first two parts are used. "Client_Phone1" gives "Client" and "Phone1",
                // and anything after a second underscore is ignored.
                var propNames = propertyName.Split('_');
                PropNameTypes parsedPropNameType;
                
                if ( propNames.Length > 1 && 
                     AppUtility.EnumTryParse<PropNameTypes>(propNames[0], out parsedPropNameType ) )
                {
                    // The address test depends only on the suffix. Just the Identity, Client and
                    // Location branches use it, because only those owners expose an Address child
                    // here.
                    var isAddressField = IsAddressField(propNames[1]);
                    switch ( parsedPropNameType )
                    {
                        case PropNameTypes.Identity:
                            if ( ownerObj is IIdentity )
                            {
                                // Address fields are looked up on the Address child, not on the
                                // owner. A null Address throws here, because the lookup calls
                                // GetType on it.
                                fieldValue = (isAddressField == true) ?
                                                GetStringFieldValue((ownerObj as IIdentity).Address,
                                                                    propNames[1],true) :
                                                GetStringFieldValue(ownerObj,propNames[1],true);
                            }//End if ( ownerObj is IIdentity )
                            break;
                        case PropNameTypes.Calibrator:
                            if ( ownerObj is ICalibrator )
                            {
                                fieldValue = GetStringFieldValue ( ownerObj, propNames[1], true );
                            }//End if ( ownerObj is ICalibrator )
                            break;
                        case PropNameTypes.Client:
                            if ( ownerObj is IClient )
                            {
                                fieldValue = (isAddressField == true) ?
                                                GetStringFieldValue((ownerObj as IClient).Address,
                                                                    propNames[1],true) :
                                                GetStringFieldValue(ownerObj,propNames[1],true);
                            }//End if ( ownerObj is IClient )
                            break;
                        case PropNameTypes.Location:
                            if ( ownerObj is IClientLocation )
                            {
                                fieldValue = (isAddressField == true) ?
                                                GetStringFieldValue((ownerObj as IClientLocation).Address,
                                                                    propNames[1],true) :
                                                GetStringFieldValue(ownerObj,propNames[1],true);
                            }//End if ( ownerObj is IClientLocation )
                            break;
                        case PropNameTypes.Workstation:
                            if ( ownerObj is IWorkstation )
                            {
                                fieldValue = GetStringFieldValue ( ownerObj, propNames[1],true );
                            }//End if ( ownerObj is IWorkstation ) 
                            break;
                        case PropNameTypes.Display:
                            if ( ownerObj is IDisplays )
                            {
                                fieldValue = GetStringFieldValue ( ownerObj, propNames[1],true );
                            }//End if ( ownerObj is IDisplays ) 
                            break;
                        case PropNameTypes.Calibration:
                            if ( ownerObj is TemporaryCalibration )
                            {
                                // Calibration fields are the only ones passed without forcing
                                // read-only. The other six owner types are always bound read-only.
                                fieldValue = GetStringFieldValue ( ownerObj, propNames[1],false );
                            }
                            break;
                    }//End switch ( propNames[0] )
                }//End if ( propNames.Length > 1 &&...)
            }//End if ( !string.IsNullOrWhiteSpace( propertyName ) )

            return fieldValue;
        }//End GetPropertyValue method

        // Checks to see if the fieldName is one of the strings in the IAddress interface, thus
        // indicating that the ownerObj is the true owner of whatever the value is.
        private static bool IsAddressField ( string fieldName )
        {            
            // addressFieldNames holds only properties declared directly on IAddress. GetProperties
            // on an interface type leaves out members of interfaces it inherits. The match is
            // exact and case-sensitive.
            return addressFieldNames.Contains ( fieldName );
        }//End IsAddressField method



        private static IFieldValue GetStringFieldValue ( object owner, string propertyName, bool forceReadOnly )
        {
            IFieldValue fieldValue;

            // Reflection runs on the runtime type, so properties of the concrete class beyond its
            // interface are found too. If hiding with "new" gives two properties of one name, the
            // first returned wins.
            PropertyInfo foundProperty = 
                (from tempProp in owner.GetType().GetProperties()
                where tempProp.Name == propertyName
                select tempProp).FirstOrDefault();

            if ( foundProperty != null )
            {
                fieldValue = new BoundStringFieldValue ( owner, foundProperty, forceReadOnly );
            }//End if ( foundProperty != null )
            else
            {
                // An unknown property yields an empty, unbound value rather than an exception.
                fieldValue = new StringFieldValue( string.Empty );
            }//End else if ( foundProperty == null )

            return fieldValue;
        }//End GetStringFieldValue method
    }
}
