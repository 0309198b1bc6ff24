// Stand-in for the maker's DALRONORDongle library, a device that can't be had here: the
// containers (hardware dongles and CmAct software containers) are kept in one XML file beside
// the program, SiCASContainers.xml. Detection reads it; an activation, a new CmAct container and
// a firmware update are written back to it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace DALRONORDongle
{
    public class SiCASDongle
    {
        public struct ProductItem
        {
            public string Text { get; set; }
            public int Counter { get; set; }
        }

        public class SiCFirmCodeItems
        {
            public List<ProductItem> Products { get; } = new List<ProductItem>();
        }

        /// <summary>
        /// The containers file; beside the program unless set otherwise.
        /// </summary>
        public static string ContainersFile { get; set; } = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SiCASContainers.xml");

        private Version firmware;

        private SiCASDongle(XElement container)
        {
            Serialnumber = (string)container.Attribute("Serial");
            FirmCode = (uint)container.Attribute("FirmCode");
            firmware = Version.Parse((string)container.Attribute("Firmware") ?? "1.0");
            IsActContainer = (bool?)container.Attribute("IsAct") ?? false;
            IsLocked = (bool?)container.Attribute("Locked") ?? false;
            FirmCodeItems = new SiCFirmCodeItems();
            FirmCodeItems.Products.AddRange(ReadProducts(container));
        }

        public string Serialnumber { get; private set; }
        public uint FirmCode { get; private set; }
        public bool IsActContainer { get; private set; }
        public bool IsLocked { get; private set; }
        public SiCFirmCodeItems FirmCodeItems { get; private set; }

        /// <summary>
        /// The firm code and the serial together name the container on the licence service.
        /// </summary>
        public string CompoundSerial
        {
            get { return FirmCode.ToString(CultureInfo.InvariantCulture) + "-" + Serialnumber; }
        }

        public Version GetDongleFirmwareVersion()
        {
            return firmware;
        }

        /// <summary>
        /// Reads every container of the containers file; none when there is no file.
        /// </summary>
        public static List<SiCASDongle> FindContainers()
        {
            if (!File.Exists(ContainersFile))
                return new List<SiCASDongle>();
            return XDocument.Load(ContainersFile).Root.Elements("Container").Select(c => new SiCASDongle(c)).ToList();
        }

        /// <summary>
        /// The container's context for the given firm codes: its serials and, for its own firm
        /// code, its products.
        /// </summary>
        public string getFileBuffer(uint[] firmCodes)
        {
            XElement context = new XElement("Context",
                new XAttribute("Serial", Serialnumber),
                new XAttribute("CompoundSerial", CompoundSerial));
            if (firmCodes.Contains(FirmCode))
                context.Add(new XElement("FirmCode", new XAttribute("Value", FirmCode), FirmCodeItems.Products.Select(WriteProduct)));
            return context.ToString(SaveOptions.DisableFormatting);
        }

        /// <summary>
        /// Installs an activation package, &lt;Package Serial=".." FirmCode=".."&gt; with
        /// &lt;Product Text=".." Counter=".."/&gt; entries, on this container. It fails on a locked
        /// container and on a package that is unreadable or meant for another container.
        /// </summary>
        public bool doActivateKey(string package)
        {
            XElement root;
            try
            {
                root = XElement.Parse(package);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }

            if (IsLocked || root.Name != "Package" || (string)root.Attribute("Serial") != Serialnumber || (uint?)root.Attribute("FirmCode") != FirmCode)
                return false;

            List<ProductItem> products = ReadProducts(root).ToList();
            if (products.Count == 0)
                return false;

            Update(container => container.Add(products.Select(WriteProduct)));
            FirmCodeItems.Products.AddRange(products);
            return true;
        }

        /// <summary>
        /// Writes the given firmware version to the dongle.
        /// </summary>
        public bool doFirmwareUpdate(Version version)
        {
            if (IsLocked || IsActContainer)
                return false;

            Update(container => container.SetAttributeValue("Firmware", version.ToString()));
            firmware = version;
            return true;
        }

        /// <summary>
        /// Creates a CmAct container from a licence information file, a &lt;Container Serial=".."
        /// FirmCode=".."/&gt; element. It fails when the text is unreadable or the serial exists.
        /// </summary>
        public static bool CreateContainer(string licenseInformation)
        {
            XElement container;
            try
            {
                container = XElement.Parse(licenseInformation);
            }
            catch (System.Xml.XmlException)
            {
                return false;
            }

            string serial = (string)container.Attribute("Serial");
            if (container.Name != "Container" || string.IsNullOrEmpty(serial) || container.Attribute("FirmCode") == null)
                return false;

            XDocument document = File.Exists(ContainersFile) ? XDocument.Load(ContainersFile) : new XDocument(new XElement("Containers"));
            if (document.Root.Elements("Container").Any(c => (string)c.Attribute("Serial") == serial))
                return false;

            container.SetAttributeValue("IsAct", true);
            document.Root.Add(container);
            document.Save(ContainersFile);
            return true;
        }

        public override string ToString()
        {
            return Serialnumber;
        }

        private void Update(Action<XElement> change)
        {
            XDocument document = XDocument.Load(ContainersFile);
            change(document.Root.Elements("Container").First(c => (string)c.Attribute("Serial") == Serialnumber));
            document.Save(ContainersFile);
        }

        private static IEnumerable<ProductItem> ReadProducts(XElement parent)
        {
            return parent.Elements("Product").Select(p => new ProductItem { Text = (string)p.Attribute("Text"), Counter = (int?)p.Attribute("Counter") ?? 0 });
        }

        private static XElement WriteProduct(ProductItem product)
        {
            return new XElement("Product", new XAttribute("Text", product.Text ?? string.Empty), new XAttribute("Counter", product.Counter));
        }
    }
}
