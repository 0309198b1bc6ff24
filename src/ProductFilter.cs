using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Linq;

namespace TalveTor . ProductFilter
{
    /// <summary>
    /// The background worker subclass for automatically mode with the Product Filter extension. 
    /// As the background thread is blocking on the reader of the dongle, an aborted worker no longer 
    /// reports its completion.
    /// </summary>
    /// <seealso cref="System.ComponentModel.BackgroundWorker" />
    class AbortableBackgroundWorker
        : BackgroundWorker
    {
        /// <summary>
        /// Gets or sets the worker thread.
        /// </summary>
        /// <value>
        /// The worker thread.
        /// </value>
        private System.Threading.Thread workerThread;

        /// <summary>
        /// Gets a value indicating whether the worker thread is aborted.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is aborted; otherwise, <c>false</c>.
        /// </value>
        private bool isAborted;
        /// <summary>
        /// Raises the <see cref="E:System.ComponentModel.BackgroundWorker.DoWork" /> event. Is override with try/catch.
        /// </summary>
        /// <param name="e">An <see cref="T:System.ComponentModel.DoWorkEventArgs" /> that contains the event data.</param>
        protected override void OnDoWork (DoWorkEventArgs e)
        {
            workerThread = System.Threading.Thread.CurrentThread;
            try
            {
                base . OnDoWork ( e );
                
            }
            catch ( System . Threading . ThreadAbortException )
            {
                // With Cancel set, the completion args report Cancelled, and reading their Result
                // then throws instead of returning a partial value.
                e . Cancel = true; // We must set Cancel property to true!
                // The runtime rethrows ThreadAbortException at the end of every catch block unless
                // this is called first.
                System . Threading . Thread . ResetAbort ( ); // Prevents ThreadAbortException propagation
            }
        }
        /// <summary>
        /// Raises the <see cref="E:System.ComponentModel.BackgroundWorker.RunWorkerCompleted" /> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.ComponentModel.RunWorkerCompletedEventArgs" /> that contains the event data.</param>
        protected override void OnRunWorkerCompleted (RunWorkerCompletedEventArgs e)
        {
            // Once Abort has been called, the completion event is dropped and no subscriber runs,
            // whatever DoWork produced.
            if ( isAborted )
            {

                return;

            }
            base . OnRunWorkerCompleted ( e );
        }

        /// <summary>
        /// Aborts this instance.
        /// </summary>
        public void Abort ()
        {
            // This only sets the flag. DoWork keeps running until it returns, and its completion
            // is then dropped.
            this . isAborted = true;
        }
    }

    #region License Configuration File/Section
    /// <summary>
    /// Represents a structured configuration section in your application's configuration file.
    /// </summary>
    public class LicenseDefinitionSection
        : ConfigurationSection
    {
        private static ConfigurationPropertyCollection _properties;
        private static ConfigurationProperty _propLicenses;

        static LicenseDefinitionSection ()
        {
            // IsDefaultCollection lets the AuthorizedLicense entries sit directly inside the
            // section element, with no wrapping collection element.
            _propLicenses = new ConfigurationProperty ( null,
                                                        typeof ( LicenseDefinitionCollection ),
                                                        null,
                                                        ConfigurationPropertyOptions . IsDefaultCollection );
            _properties = new ConfigurationPropertyCollection ( )
                          {
                                  _propLicenses
                          };

        }

        /// <summary>
        /// Gets the collection of properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        protected override ConfigurationPropertyCollection Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// Gets or sets the licenses.
        /// </summary>
        /// <value>
        /// The licenses.
        /// </value>
        public LicenseDefinitionCollection Licenses
        {
            get { return this [ _propLicenses ] as LicenseDefinitionCollection; }
            set { this [ _propLicenses ] = value; }
        }
    }

    /// <summary>
    /// Represents a collection of app.config section 'LicenseDefinition'
    /// </summary>
    /// <seealso cref="System.Configuration.ConfigurationElementCollection" />
    public class LicenseDefinitionCollection
        : ConfigurationElementCollection
    {
        private static ConfigurationPropertyCollection _properties;

        /// <summary>
        /// Initializes a new instance of the <see cref="LicenseDefinitionCollection"/> class.
        /// </summary>
        public LicenseDefinitionCollection ()
        {
            _properties = new ConfigurationPropertyCollection ( );
        }
        /// <summary>
        /// Gets the collection of properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        protected override ConfigurationPropertyCollection Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// When overridden in a derived class, gets the type of the <see cref="T:System.Configuration.ConfigurationElementCollection" />.
        /// </summary>
        /// <returns>
        /// The <see cref="T:System.Configuration.ConfigurationElementCollectionType" /> of this collection.
        /// </returns>
        public override ConfigurationElementCollectionType CollectionType
        {
            // BasicMap reads each entry as a plain element named by ElementName, without add,
            // remove or clear directives.
            get { return ConfigurationElementCollectionType . BasicMap; }
        }

        /// <summary>
        /// Gets the name used to identify this collection of elements in the configuration file when overridden in a derived
        /// class.
        /// </summary>
        /// <returns>
        /// The name of the collection; otherwise, an empty string. The default is an empty string.
        /// </returns>
        protected override string ElementName
        {
            get { return "AuthorizedLicense"; }
        }

        internal void AddElement ( AuthorizedLicenseElement element )
        {
            BaseAdd ( element );
        }

        /// <summary>
        /// When overridden in a derived class, creates a new <see cref="T:System.Configuration.ConfigurationElement" />.
        /// </summary>
        /// <returns>
        /// A new <see cref="T:System.Configuration.ConfigurationElement" />.
        /// </returns>
        protected override ConfigurationElement CreateNewElement ()
        {
            return new AuthorizedLicenseElement ( );
        }

        /// <summary>
        /// Gets the element key for a specified configuration element when overridden in a derived class.
        /// </summary>
        /// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement" /> to return the key for.</param>
        /// <returns>
        /// An <see cref="T:System.Object" /> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement" />.
        /// </returns>
        protected override object GetElementKey ( ConfigurationElement element )
        {
            AuthorizedLicenseElement read = element as AuthorizedLicenseElement;
            if ( ! ( element is AuthorizedLicenseElement ) )
            {
                throw new ArgumentNullException ( );
            }
            // Entries are keyed by OriginalName, which is the same key ProductManager uses for its
            // dictionary.
            return read . OriginalName;
        }
    }

    /// <summary>
    /// Element for the app.config-section 'LicenseDefinition'
    /// </summary>
    /// <seealso cref="System.Configuration.ConfigurationElement" />
    public class AuthorizedLicenseElement
        : ConfigurationElement
    {
        private static ConfigurationPropertyCollection _properties;
        private static ConfigurationProperty _propOriginalName;
        private static ConfigurationProperty _propTitle;
        private static ConfigurationProperty _propCountered;

        /// <summary>
        /// Gets the collection of properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        protected override ConfigurationPropertyCollection Properties
        {
            get { return _properties; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizedLicenseElement"/> class.
        /// </summary>
        public AuthorizedLicenseElement ()
        {
            _propOriginalName = new ConfigurationProperty ( "OriginalName",
                                                            typeof ( string ),
                                                            null,
                                                            ConfigurationPropertyOptions . IsKey );

            _propTitle = new ConfigurationProperty ( "Title",
                                                     typeof ( string ),
                                                     null,
                                                     ConfigurationPropertyOptions . IsKey );
            _propCountered = new ConfigurationProperty ( "Countered",
                                                        typeof ( string ),
                                                        null,
                                                        ConfigurationPropertyOptions . IsKey );
            _properties = new ConfigurationPropertyCollection ( )
                          {
                                  _propOriginalName,
                                  _propTitle,
                                  _propCountered
                          };
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AuthorizedLicenseElement"/> class.
        /// </summary>
        /// <param name="originalName">Name of the original.</param>
        /// <param name="title">The title.</param>
        /// <param name="isCountered">if set to <c>true</c> [is countered].</param>
        public AuthorizedLicenseElement ( string originalName, string title, bool isCountered ) : this ( )
        {
            // Chained to the parameterless constructor so the property descriptors exist before
            // these setters use them.
            OriginalName = originalName;
            Title = title;
            IsCountered = isCountered;

        }

        /// <summary>
        /// Gets or sets the original name.
        /// </summary>
        /// <value>
        /// The original name.
        /// </value>
        public string OriginalName
        {
            get { return this [ _propOriginalName ] as string; }
            set { this [ _propOriginalName ] = value; }
        }

        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        /// <value>
        /// The title.
        /// </value>
        public string Title
        {
            get { return this [ _propTitle ] as string; }
            set { this [ _propTitle ] = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the original postfix is kept after the title.
        /// </summary>
        /// <value>
        ///   <c>true</c> if the postfix is kept; otherwise, <c>false</c>.
        /// </value>
        public bool IsCountered
        {
            // The flag is stored as text. A missing attribute reads as false, and anything other
            // than true or false in any letter case makes Boolean.Parse throw FormatException.
            get { return Boolean . Parse ( this [ _propCountered ] as string ?? "false" ); }
            set { this [ _propCountered ] = value . ToString ( ); }
        }

    }
    #endregion

    /// <summary>
    /// Holds the authorized-license table and renames and orders a dongle's product entries from
    /// it. CreateInstance must run before Instance is read.
    /// </summary>
    internal sealed class ProductManager
    {
        class ProductItemComparer : IComparer<DALRONORDongle . SiCASDongle . ProductItem>
        {
            /// <summary>
            /// Null texts order before any non-null text, and two nulls are equal. Non-null texts
            /// use culture-sensitive string comparison.
            /// </summary>
            public int Compare ( DALRONORDongle . SiCASDongle . ProductItem x, DALRONORDongle . SiCASDongle . ProductItem y )
            {

                if ( x . Text != null || y . Text != null )
                    if ( x . Text != null )
                    {
                        // If x is not null...
                        //
                        if ( y . Text != null )

                            // ...and y is not null, compare the 
                            // two strings.
                            //
                            return x . Text . CompareTo ( y . Text );

                        else

                            // ...and y is null, x is greater.
                            //
                            return 1;
                    }
                    else
                        // ...x is null and y is not null, y is greater.
                        return -1;
                return 0;


            }
        }
        #region Singleton

        /// <summary>
        /// Marked volatile so a thread reading Instance sees the object stored by the latest
        /// CreateInstance.
        /// </summary>
        private static volatile ProductManager instance;
        private static object syncRoot = new Object ( );

        /// <summary>
        /// Gets a value indicating whether this instance is filter enabled.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is filter enabled; otherwise, <c>false</c>.
        /// </value>
        internal bool IsFilterEnabled { get; private set; }

        /// <summary>
        /// Gets the authorized elements.
        /// </summary>
        /// <value>
        /// The authorized elements.
        /// </value>
        internal Dictionary<string, AuthorizedLicenseElement> AuthorizedElements { get; private set; }

        private ProductManager ( bool isFilterEnabled, bool readProducts = false )
        {
            IsFilterEnabled = isFilterEnabled;
            AuthorizedElements = new Dictionary<string, AuthorizedLicenseElement> ( );
            // With the filter off the table stays empty, so UpdateProductNames gives every entry a
            // numbered License label.
            if (IsFilterEnabled )
            {
                if ( readProducts )
                {
                    Configuration configFile = ConfigurationManager . OpenExeConfiguration ( ConfigurationUserLevel . None );
                    // Requires the section group and the section to be declared in the exe's own
                    // config file.
                    LicenseDefinitionSection section = ( LicenseDefinitionSection )configFile . GetSection ( "ProduktFilter/LicenseDefinition" );
                    foreach ( AuthorizedLicenseElement element in section . Licenses )
                    {
                        // Add throws ArgumentException on a repeated OriginalName and
                        // ArgumentNullException on a missing one.
                        AuthorizedElements . Add ( element . OriginalName, element );
                    }
                }
                else
                {
                    // Built-in table used when products are not read from config. The last key
                    // ends with a space and keeps the entry's suffix.
                    AuthorizedElements . Add ( "inLab Stack 4.0", new AuthorizedLicenseElement ( "inLab Stack 4.0", "Brain CAM MC XL", false ) );
                    AuthorizedElements . Add ( "inLab Stack SW 4.0", new AuthorizedLicenseElement ( "inLab Stack SW 4.0", "Brain CAM MC XL", false ) );
                    AuthorizedElements . Add ( "SBL ", new AuthorizedLicenseElement ( "SBL ", "SBL ", true ) );
                }
            }
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static ProductManager Instance
        {
            get
            {
                if (instance == null )
                {
                    // Thrown until CreateInstance has run at least once.
                    throw new NullReferenceException ( "Product Filter Manager is not initialized corretly." );
                }
                

                return instance;
            }
        }

        /// <summary>
        /// Creates the instance.
        /// </summary>
        /// <param name="isFilterEnabled">if set to <c>true</c> [is filter enabled].</param>
        /// <param name="readProducts">if set to <c>true</c> [read products].</param>
        /// <returns></returns>
        public static ProductManager  CreateInstance ( bool isFilterEnabled, bool readProducts )
        {

            // The lock only serializes creation. Every call replaces the current instance and its
            // table.
            lock ( syncRoot )
            {
                
                instance = new ProductManager ( isFilterEnabled, readProducts );
                return instance;
            }
        }

        #endregion


        /// <summary>
        /// Updates the name of the product.
        /// </summary>
        /// <param name="selectedDongle">The selected dongle.</param>
        public void UpdateProductNames ( DALRONORDongle . SiCASDongle selectedDongle )
        {
            int count = 1;
            int top = 0;
            for ( int i = 0; i < selectedDongle . FirmCodeItems . Products . Count; i++ )
            {
                DALRONORDongle . SiCASDongle . ProductItem item = selectedDongle . FirmCodeItems . Products [i];


                // Null or empty text, and text that matches no key, both come back as an empty
                // key.
                string key = GetAuthorizedElementKey ( item . Text );
                if ( !string . IsNullOrEmpty ( key ) )
                {
                    AuthorizedLicenseElement element = AuthorizedElements [ key ];
                    if ( element . IsCountered )
                    {
                        // Substring throws ArgumentOutOfRangeException if the text is shorter than
                        // Title. Example: Title "XY " and text "XY 3" give postfix "3", so the
                        // text stays "XY 3".
                        string postfix = item . Text . Substring ( element . Title . Length );
                        item . Text = element . Title + postfix;
                        
                    }
                    else
                    {
                        item . Text = element . Title;
                        
                    }
                    selectedDongle . FirmCodeItems . Products [ i ] = item;

                    // Because top never exceeds i, the move only shifts already visited items down
                    // by one, and the next pass still reads the old entry i+1. Example: matches M1
                    // and M2 in A,B,M1,C,M2 end up as M1,M2,A,B,C.
                    MoveToTop ( selectedDongle . FirmCodeItems . Products, selectedDongle . FirmCodeItems . Products [ i ], i, top++ );

                }
                else
                {
                    // Unmatched entries are numbered License 1, License 2 and so on in list order.
                    // Matched entries do not use up a number.
                    item . Text = string . Format ( "{0}{1}", "License ", count++ );
                    selectedDongle . FirmCodeItems . Products [ i ] = item;
                }

            }
        }

        /// <summary>
        /// Sorts the product names.
        /// </summary>
        /// <param name="selectedDongle">The selected dongle.</param>
        public void SortProductNames ( DALRONORDongle . SiCASDongle selectedDongle )
        {
              
            // If this runs after UpdateProductNames, text order replaces the matched-first order.
            // List.Sort is unstable, so entries with equal text may swap.
            selectedDongle.FirmCodeItems.Products.Sort(new ProductItemComparer());
            
        }

        /// <summary>
        /// Moves to top.
        /// </summary>
        /// <param name="products">The products.</param>
        /// <param name="item">The item.</param>
        /// <param name="oldIndex">Index of the old.</param>
        /// <param name="newIndex">Index of the new.</param>
        private void MoveToTop ( List<DALRONORDongle . SiCASDongle . ProductItem> products, DALRONORDongle . SiCASDongle . ProductItem item, int oldIndex, int newIndex )
        {
            products . RemoveAt ( oldIndex );
            products . Insert ( newIndex, item  );
        }

        /// <summary>
        /// Gets the key of the authorized license element.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        private string GetAuthorizedElementKey ( string key )
        {
            if (string.IsNullOrEmpty(key) )
            {
                return string.Empty;
            }
            // An exact key match wins over any substring match.
            if ( AuthorizedElements . ContainsKey ( key ) )
            {
                return key;
            }
            else
            {
                // Otherwise the first key contained in the text wins, in dictionary enumeration
                // order. Contains is ordinal and case-sensitive.
                foreach ( string element in AuthorizedElements.Keys )
                {
                    if ( key . Contains ( element ) )
                    {
                        return element;
                    }
                }

                return string . Empty;
            }
        }
    }
}
