using AccsDatabase;

namespace AccsXmlIO
{
    /// <summary>
    /// Holds one Device record of the XML file while its fields are read.
    /// </summary>
    internal struct DeviceBuffer
    {
        public int Address;
        public DeviceTypes Type;
    }
}
