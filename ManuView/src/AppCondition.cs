/*
 * Shape of Condition.json, which AddressCreator.Init reads with DataContractJsonSerializer.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ManuView
{
    [DataContract()]
    public class AppCondition
    {
        [DataMember()]
        public List<DataMenber> ConditionLists { get; set; }
        [DataMember()]
        public string UserManualGDLSXml { get; set; }
    }

    /// <summary>
    /// One model entry: DisplayFormat must be Online or PDF, and BaseAddress is used only for
    /// Online.
    /// </summary>
    public class DataMenber
    {
        [DataMember()]
        public string BaseAddress { get; set; }
        [DataMember()]
        public string ModelName { get; set; }
        [DataMember()]
        public string DisplayFormat { get; set; }
    }
}
