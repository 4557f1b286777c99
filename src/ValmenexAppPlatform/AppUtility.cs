using System;

namespace ValmenexAppPlatform
{
    /// <summary>
    /// General helpers shared by the application's libraries.
    /// </summary>
    public static class AppUtility
    {
        /// <summary>
        /// Parses a member name of the enum T. Only an exact, case-sensitive member name is
        /// accepted: numbers, blanks and null give false and the default value.
        /// </summary>
        public static bool EnumTryParse<T>(string value, out T result) where T : struct
        {
            if (value != null && Enum.IsDefined(typeof(T), value))
            {
                result = (T)Enum.Parse(typeof(T), value);
                return true;
            }//End if (value != null &&...)

            result = default(T);
            return false;
        }//End EnumTryParse method
    }
}
