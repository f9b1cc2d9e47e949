/*
 * Holds one application server entry that XmlSerializer reads from and writes to XML: its id,
 * name, redirect flag, a ServerCheck, an address array and a list of keyed custom parameters.
 * Address ids below CustomAdressIdStart count as standard ones and ids from it upward as custom
 * ones. GetNextFreeCustomAddressId and Merge both split addresses at that boundary. The selection
 * helpers read and set the IsSelected and IsDefault flags on the shared address array, and the
 * ShouldSerialize methods let the serializer leave out empty lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Evlelix.DiagnosisPlatform.ApplicationServer.Dto;
using Evlelix.DiagnosisPlatform.Exceptions;

namespace Evlelix.DiagnosisPlatform.ApplicationServer
{
    /// <summary>
    /// Represents an application server from the config file
    /// </summary>
    [Serializable]
    public class Configuration
    {
        /// <summary>
        /// Ids below this value count as standard and ids equal to it or above count as custom,
        /// both in GetNextFreeCustomAddressId and in Merge.
        /// </summary>
        public static readonly int CustomAdressIdStart = 100;
        bool allowRedirect;
        private readonly List<CustomParameter> customParameters;
        CustomAddress[] addresses;
        int id;
        string name;
        private ServerCheck serverCheck;

        /// <summary>
        /// Initializes a new instance of the <see cref="Configuration" /> class.
        /// </summary>
        public Configuration()
        {
            // Because the collections start empty and a ServerCheck is created here, a new
            // instance returns no null from these properties until a setter assigns null.
            customParameters = new List<CustomParameter>();
            addresses = new CustomAddress[0];
            serverCheck = new ServerCheck();
        }

        [XmlArray("Addresses")]
        [XmlArrayItem("Address", typeof (CustomAddress))]
        public CustomAddress[] Adresses
        {
            get { return addresses; }

            set { addresses = value; }
        }

        [XmlAttribute("allowredirect")]
        public bool AllowRedirect
        {
            get { return allowRedirect; }

            set { allowRedirect = value; }
        }

        [XmlArray("CustomParameters")]
        [XmlArrayItem("Parameter",typeof(CustomParameter))]
        public CustomParameter[] CustomParameters
        {
            // Each read returns a new array copy, so writing into the result leaves the stored
            // list unchanged. Assigning null clears the list and then makes AddRange throw
            // ArgumentNullException.
            get {  return customParameters.ToArray();}
            set 
            {
                customParameters.Clear();
                customParameters.AddRange(value);
            }
        }

        [XmlAttribute("id")]
        public int Id
        {
            get { return id; }

            set { id = value; }
        }

        [XmlAttribute("name")]
        public string Name
        {
            get { return name; }

            set { name = value; }
        }

        [XmlElement("ServerCheck")]
        public ServerCheck ServerCheck
        {
            get { return serverCheck; }

            set { serverCheck = value; }
        }

        public Dto.Address[] GetAlternateAddresses()
        {
            return Adresses.Where(x => x.IsAlternative).ToArray();
        }

        public Dto.Address[] GetDefaultAddresses()
        {
            return Adresses.Where(x => !x.IsAlternative).ToArray();
        }

        public Dto.Address GetDefaultSelectedAddress()
        {
            try
            {
                // First throws ArgumentNullException for a null array and
                // InvalidOperationException when no address is default, and both become
                // NetworkCoreException. With several defaults, the earliest one in array order is
                // returned.
                return Adresses.First(x => x.IsDefault);
            }
            catch(Exception e) when (e is ArgumentNullException || e is InvalidOperationException)
            {
                throw new NetworkCoreException("No default Address was found.");
            }
        }

        /// <summary>
        /// Custom servers can be added via the admin menu into the config file,
        /// so an id for the new custom server has to be chosen.
        /// Custom ids start at <see cref="CustomAdressIdStart" />.
        /// </summary>
        /// <example>
        ///  if there are only ids 1 and 3 => 1,3 are default ids => 100 should be returned.
        ///  if there are id's 1 and 101 => 1 is a default id 101 an existing custom ID hence 102 should be returned
        /// </example>
        public int GetNextFreeCustomAddressId()
        {
            // Starting one below CustomAdressIdStart means standard ids never raise the maximum,
            // so an unchanged value shows that no custom id exists yet. Gaps are not reused: ids
            // 100 and 105 give 106.
            var highestExistingId = CustomAdressIdStart - 1;
            foreach (var customAddress in Adresses)
            {
                if (highestExistingId < customAddress.Id)
                    highestExistingId = customAddress.Id;
            }

            if (!Equals(highestExistingId, CustomAdressIdStart - 1))
            {
                return highestExistingId + 1;
            }
            return CustomAdressIdStart;
        }

        public Dto.Address GetSelectedAddress()
        {
            // A selected address takes priority over a default one. In each pass the first match
            // in array order is returned, so several flagged addresses resolve to the earliest.
            foreach (var customAddress in Adresses)
            {
                if (customAddress.IsSelected)
                    return customAddress;
            }

            foreach (var customAddress in Adresses)
            {
                if (customAddress.IsDefault)
                    return customAddress;
            }

            throw new NetworkCoreException("No selected or default Address was found.");
        }

        public void SelectAddressById(int addressID)
        {
            bool addressIdFound = false;
            // Every address is visited, so non-matching addresses are deselected even when the id
            // is missing, and the exception then leaves no address selected. Duplicate ids would
            // all end up selected.
            foreach (var customAddress in Adresses)
            {
                if (Equals(customAddress.Id, addressID))
                {
                    customAddress.IsSelected = true;
                    addressIdFound = true;
                }
                else
                {
                    customAddress.IsSelected = false;
                }
            }
            if (!addressIdFound)
            {
                throw new NetworkApplicationServerException("The address you are trying to select, does not exist in the current Config Object.");
            }
        }

        public override string ToString()
        {
            // Gives text such as "Id: 5 ,Name: Main ,AllowRedirect: True {Adresses: [a],[b]}
            // {Parameters: [p]}", where each item uses its own ToString.
            var str = new System.Text.StringBuilder(String.Format("{0}: {1} ,{2}: {3} ,{4}: {5}", 
                "Id", Id,
                "Name", Name,
                "AllowRedirect", AllowRedirect
                )
            );

            str.Append(" {Adresses: ");
            for (int i = 0; i < Adresses.Length; i++ )
            {
                str.Append(string.Format("[{0}]", Adresses[i]));
                if (i >= 0 && i < Adresses.Length - 1)
                {
                    str.Append(",");
                }
            }
            str.Append("}");

            str.Append(" {Parameters: ");
            // CustomParameters builds a new array on every access, so this loop copies the list
            // for each length check and each index.
            for (int i = 0; i < CustomParameters.Length; i++)
            {
                str.Append(string.Format("[{0}]", CustomParameters[i]));
                if (i >= 0 && i < CustomParameters.Length - 1)
                {
                    str.Append(",");
                }
            }
            str.Append("}");

            return str.ToString();
        }




        internal Configuration Merge(Configuration configuration)
        {
            // Entries with different ids are not merged, and the incoming entry is returned
            // unchanged.
            if (configuration.Id != Id)
                return configuration;

            // newConfig is the same object as the argument, not a copy, so the passed
            // configuration itself is modified and returned.
            var newConfig = configuration;

            //keep custom adresses, but remove standard addresses and replace them with those from the new serverset
            var currentApplicationServerAddressStart = Adresses.Where(p2 => p2.Id < CustomAdressIdStart);
            var customConfigurations = configuration.Adresses.Where(p => p.Id >= CustomAdressIdStart);
            // OrderBy sorts by id and is stable, so standard ids come before custom ones and equal
            // ids keep their concatenation order.
            newConfig.Adresses = currentApplicationServerAddressStart.Concat(customConfigurations).OrderBy(p => p.Id).ToArray();

            //remove all defaults, but take custom Parameters
            var customParameters =
             configuration.CustomParameters.Where(p => CustomParameters.Any(p2 => p2.Key.Equals(p.Key, StringComparison.OrdinalIgnoreCase)));

            // Keys match case-insensitively, and the result lists three groups in order. First
            // come incoming parameters whose key also exists here, with the incoming entry kept.
            // Next come incoming parameters with new keys, then this instance's keys that the
            // incoming entry lacks. Current {A=1,B=2} and incoming {a=9,C=3} give [a=9,C=3,B=2].
            // The local customParameters hides the field of the same name.
            var defaultParameters=
                configuration.CustomParameters.Where(p => !CustomParameters.Any(p2 => p2.Key.Equals(p.Key, StringComparison.OrdinalIgnoreCase)));

            var newParameters=
                CustomParameters.Where(p => !configuration.CustomParameters.Any(p2 => p2.Key.Equals(p.Key, StringComparison.OrdinalIgnoreCase)));

            // The queries are lazy and run inside ToArray, before the setter clears the argument's
            // list, so they still see its parameters as they were.
            newConfig.CustomParameters= customParameters.Concat(defaultParameters).Concat(newParameters).ToArray();

            return newConfig;

        }


        /// <summary>
        /// XmlSerializer calls ShouldSerialize followed by the property name to decide whether to
        /// write that property, so a null or empty array leaves out the Addresses element.
        /// </summary>
        public bool ShouldSerializeAdresses()
        {

            if (Adresses!= null)
            {
                return Adresses.Length > 0;
            }
            return false;
        }

        /// <summary>
        /// Reads the list field directly, so no array copy is made, and an empty list leaves out
        /// the CustomParameters element.
        /// </summary>
        public bool ShouldSerializeCustomParameters()
        {

            if (customParameters != null)
            {
                return customParameters.Count>0;
            }
            return false;
        }
    }
}
