/*
 * Holds a postal address entity's fields and fills them in one of three ways: from constructor
 * arguments, from a split list of text fields, or as a copy of another address. It writes them
 * back as one attribute string after the base address attributes. Every string field starts at the
 * lookup-6139 string. ReadAttributes stores that same string for empty input, and STPData tests
 * for it to write a short fixed value instead of quoted text. Incoming text has every lookup-6137
 * string removed, the same string STPData appends after most written values. ReadAttributes must
 * consume fields in exactly the order STPData writes them. repair gives an unset postal code a
 * default before the base repair runs.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

namespace DALSALIO.IFC
{
    public class IfcPostalAddress : IfcAddress
    {
        /// <summary>
        /// Looked up once for the class; KeyWord returns this same string for every instance.
        /// </summary>
        internal static string PostalAddressKeyWord = ResourceStrings.LookupString(23292);
        public override string KeyWord
        {
            get { return PostalAddressKeyWord; }
        }
        /// <summary>
        /// Starts at the unset marker, like every other string field, so an address built by the
        /// parameterless constructor writes every optional field as unset.
        /// </summary>
        internal string PostalBox = ResourceStrings.LookupString(6139);
        /// <summary>
        /// Starts empty; STPData writes the unset marker in place of a list while it stays empty.
        /// </summary>
        internal List<string> AddressLines = new List<string>();
        internal string Town = ResourceStrings.LookupString(6139);
        internal string Region = ResourceStrings.LookupString(6139), PostalCode = ResourceStrings.LookupString(6139), Country = ResourceStrings.LookupString(6139), AddressTag = ResourceStrings.LookupString(6139);
        internal IfcPostalAddress()  {}
        /// <summary>
        /// Copies the base fields and then each own field; AddressLines is assigned by reference,
        /// so the copy and the source share one list object.
        /// </summary>
        internal IfcPostalAddress(IfcPostalAddress other) : base((IfcAddress)other)
        {
            PostalBox = other.PostalBox; AddressLines = other.AddressLines; Town = other.Town;
            Region = other.Region; PostalCode = other.PostalCode; Country = other.Country; AddressTag = other.AddressTag;
        }
        /// <summary>
        /// Each non-empty argument is stored with the lookup-6137 string removed, and a null or
        /// empty argument leaves its field at the unset marker. A null addressLines adds no lines,
        /// while a non-null one is copied line by line, so later changes to the caller's list do
        /// not reach this address.
        /// </summary>
        internal IfcPostalAddress(STPModelData model, IfcAddressTypeEnum purpose, string description, string userDefinedPurpose,
            string postalBox, List<string> addressLines, string town, string region, string postalCode, string country, string addressTag, List<int> entityId)
            : base(model, purpose, description, userDefinedPurpose, entityId)
        {
            if (string.IsNullOrEmpty(postalBox) == false)
            {
                this.PostalBox = postalBox.Replace(ResourceStrings.LookupString(6137), "");
            }
            if (addressLines != null)
            {
                for (int j = 0; j < addressLines.Count; j++)
                {
                    this.AddressLines.Add(addressLines[j].Replace(ResourceStrings.LookupString(6137), ""));
                }
            }
            if (string.IsNullOrEmpty(town) == false)
            {
                this.Town = town.Replace(ResourceStrings.LookupString(6137), "");
            }
            if (string.IsNullOrEmpty(region) == false)
            {
                this.Region = region.Replace(ResourceStrings.LookupString(6137), "");
            }
            // Unlike the other fields, an empty postal code gets the lookup-23529 default that
            // repair also uses, not the unset marker.
            if (string.IsNullOrEmpty(postalCode))
            {
                this.PostalCode = ResourceStrings.LookupString(23529);
            }
            else
            {
                this.PostalCode = postalCode.Replace(ResourceStrings.LookupString(6137), "");
            }
            if (string.IsNullOrEmpty(country) == false)
            {
                this.Country = country.Replace(ResourceStrings.LookupString(6137), "");
            }
            if (string.IsNullOrEmpty(addressTag) == false)
            {
                this.AddressTag = addressTag.Replace(ResourceStrings.LookupString(6137), "");
            }
        }

        /// <summary>
        /// Reads the base address fields first, then seven own fields in STPData order, advancing
        /// index once per field, so index ends just past this entity's fields. Each text field has
        /// the lookup-6137 string removed, and a field left empty after removal is stored as the
        /// unset marker. A list with too few fields throws from the list indexer.
        /// </summary>
        internal static void ReadAttributes(IfcPostalAddress address, List<string> fields, ref int index)
        {
            IfcAddress.ParseAddressFields(address, fields, ref index);
            address.PostalBox = fields[index++].Replace(ResourceStrings.LookupString(6137), "");
            if ((string.IsNullOrEmpty(address.PostalBox) == true))
            {
                address.PostalBox = ResourceStrings.LookupString(6139);
            }
            // The address lines arrive as one nested list field, split again with Split; an unset
            // field adds no lines.
            string lines = fields[index++];
            if ((lines != ResourceStrings.LookupString(6139)))
            {
                List<string> entries = UtilityIFC.Helper.Split(lines);
                for (int i = 0; (i < entries.Count); i++)
                {
                    address.AddressLines.Add(entries[i].Replace(ResourceStrings.LookupString(6137), ""));
                }
            }
            address.Town = fields[index++].Replace(ResourceStrings.LookupString(6137), "");
            if ((string.IsNullOrEmpty(address.Town) == true))
            {
                address.Town = ResourceStrings.LookupString(6139);
            }
            address.Region = fields[index++].Replace(ResourceStrings.LookupString(6137), "");
            if ((string.IsNullOrEmpty(address.Region) == true))
            {
                address.Region = ResourceStrings.LookupString(6139);
            }
            // An empty postal code becomes the unset marker here, not the constructor's default;
            // repair replaces it later when it runs.
            address.PostalCode = fields[index++].Replace(ResourceStrings.LookupString(6137), "");
            if ((string.IsNullOrEmpty(address.PostalCode) == true))
            {
                address.PostalCode = ResourceStrings.LookupString(6139);
            }
            address.Country = fields[index++].Replace(ResourceStrings.LookupString(6137), "");
            if ((string.IsNullOrEmpty(address.Country) == true))
            {
                address.Country = ResourceStrings.LookupString(6139);
            }
            address.AddressTag = fields[index++].Replace(ResourceStrings.LookupString(6137), "");
            if ((string.IsNullOrEmpty(address.AddressTag) == true))
            {
                address.AddressTag = ResourceStrings.LookupString(6139);
            }
        }
        /// <summary>
        /// Appends seven values to the base attributes in the order ReadAttributes reads them. An
        /// unset field writes a fixed short string: lookup 6073 for the postal box and 6051 for the
        /// rest. A set field is written between the lookup-6027 string and a closing string, which
        /// is 6068 for the postal box and 6137 for the others.
        /// </summary>
        internal override string STPData()
        {
            string str = base.STPData();
            str = (str + ((this.PostalBox == ResourceStrings.LookupString(6139))
                        ? (ResourceStrings.LookupString(6073))
                        : ((ResourceStrings.LookupString(6027) + (this.PostalBox + ResourceStrings.LookupString(6068))))));
            // An empty list writes the unset marker itself. Otherwise the lines are joined by the
            // lookup-3967 separator inside lookups 12832 and 12837. For example, lines A and B
            // give 12832, A, 3967, B, 12837, each line written as stored with no per-line
            // wrapping.
            if ((this.AddressLines.Count == 0))
            {
                str += (ResourceStrings.LookupString(6139));
            }
            else
            {
                str = (str + (ResourceStrings.LookupString(12832) + this.AddressLines[0]));
                {
                    for (int i = 1; (i < this.AddressLines.Count); i++)
                    {
                        str = (str + (ResourceStrings.LookupString(3967) + this.AddressLines[i]));
                    }
                }
                str += (ResourceStrings.LookupString(12837));
            }
            str = (str + ((this.Town == ResourceStrings.LookupString(6139))
                        ? (ResourceStrings.LookupString(6051))
                        : ((ResourceStrings.LookupString(6027) + (this.Town + ResourceStrings.LookupString(6137))))));
            str = (str + ((this.Region == ResourceStrings.LookupString(6139))
                        ? (ResourceStrings.LookupString(6051))
                        : ((ResourceStrings.LookupString(6027) + (this.Region + ResourceStrings.LookupString(6137))))));
            str = (str + ((this.PostalCode == ResourceStrings.LookupString(6139))
                        ? (ResourceStrings.LookupString(6051))
                        : ((ResourceStrings.LookupString(6027) + (this.PostalCode + ResourceStrings.LookupString(6137))))));
            str = (str + ((this.Country == ResourceStrings.LookupString(6139))
                        ? (ResourceStrings.LookupString(6051))
                        : ((ResourceStrings.LookupString(6027) + (this.Country + ResourceStrings.LookupString(6137))))));
            return str + ((this.AddressTag == ResourceStrings.LookupString(6139))
                            ? (ResourceStrings.LookupString(6051))
                            : ((ResourceStrings.LookupString(6027) + (this.AddressTag + ResourceStrings.LookupString(6137)))));
        }

        /// <summary>
        /// Builds an empty address and fills it from the whole definition split into fields,
        /// starting at field 0.
        /// </summary>
        internal static IfcPostalAddress Parse(string strDef)
        {
            IfcPostalAddress res = new IfcPostalAddress();
            int index = 0;
            {
                ReadAttributes(res, UtilityIFC.Helper.Split(strDef), ref index);
                return res;
            }
        }

        /// <summary>
        /// Gives an empty or unset postal code the lookup-23529 default and then runs the base
        /// repair; IfcProject.CleanAndSave calls repair on the model's entities before writing the
        /// file.
        /// </summary>
        internal override void repair()
        {
            if ((string.IsNullOrEmpty(this.PostalCode) == true) || (this.PostalCode == ResourceStrings.LookupString(6139)))
            {
                this.PostalCode = ResourceStrings.LookupString(23529);
            }
            base.repair();
        }
    }
}
