// Stand-in for the maker's SiSActivation.Logging: a class logger over log4net.
using System;
using log4net;

namespace SiSActivation.Logging
{
    public class SiCClassLogger
    {
        public SiCClassLogger(Type type)
        {
            Log = LogManager.GetLogger(type);
        }

        public ILog Log { get; private set; }

        /// <summary>
        /// True when log4net has been configured and lets errors of this class through.
        /// </summary>
        public bool isLogOn
        {
            get { return Log.Logger.Repository.Configured && Log.IsErrorEnabled; }
        }
    }
}
