/*
 * Base for license records kept as XML, holding the identity, license type and creation time that
 * every license shares. Each product's own checks go in subclasses through DoExtraValidation.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace PrineVia.Global
{
    #region LicenseEntity

    public abstract class LicenseEntity
    {
        /// <summary>
        /// XmlIgnore keeps this out of the file, so a subclass must set it itself through the
        /// protected setter.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        [ShowInLicenseInfo(false)]
        public string AppName { get; protected set; }

        [Browsable(false)]
        [XmlElement("UID")]
        [ShowInLicenseInfo(false)]
        public string UID { get; set; }

        [Browsable(false)]
        [XmlElement("Type")]
        [ShowInLicenseInfo(true, "Type", ShowInLicenseInfoAttribute.FormatType.EnumDescription)]
        public LicenseTypes Type { get; set; }

        [Browsable(false)]
        [XmlElement("CreateDateTime")]
        [ShowInLicenseInfo(true, "Creation Time", ShowInLicenseInfoAttribute.FormatType.DateTime)]
        public DateTime CreateDateTime { get; set; }

        public abstract LicenseStatus DoExtraValidation(string databaseName, out string validationMsg);
    }

    #endregion
}
