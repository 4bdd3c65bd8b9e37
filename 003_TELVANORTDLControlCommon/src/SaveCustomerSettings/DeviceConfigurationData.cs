/*
 * Name, expected type and string value of one device setting.
 */
using System;

namespace TELVANOR.TDLControl.Common.SaveCustomerSettings
{
    public class DeviceConfigurationData
    {
        public Type DataType { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }

        /// <summary>
        /// Value is not set here and stays null until assigned.
        /// </summary>
        public DeviceConfigurationData(string name, Type dataType)
        {
            Name = name;
            DataType = dataType;
        }
    }
}
