using System;

namespace JALRITIA.Utils
{
    /// <summary>
    /// Called for each key and value pair; Init's callback always returns true.
    /// </summary>
    public delegate bool PropertiesHandler(PropertiesLoader loader, String key, String value);
}
