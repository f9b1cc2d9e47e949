/*
 * Extends AddressDto with two flags, which are written as the isAlternative and isSelected XML
 * attributes next to whatever the base class writes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace Evlelix.DiagnosisPlatform.ApplicationServer.DtoWithRegion
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    public class CustomAddressDto : AddressDto
    {
        private bool isAlternative;
        private bool isSelected;

        /// <summary>
        /// Both flags start as false, the default for bool fields.
        /// </summary>
        public CustomAddressDto()
        {
        }

        [XmlAttribute("isAlternative")]
        public bool IsAlternative
        {
            get { return isAlternative; }
            set { isAlternative = value; }
        }

        [XmlAttribute("isSelected")]
        public bool IsSelected
        {
            get { return isSelected; }
            set { isSelected = value; }
        }
    }
}
