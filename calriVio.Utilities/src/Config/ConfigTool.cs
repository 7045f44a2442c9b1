using calriVio.Utilities.PTApplication;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Diagnostics;
using System.IO;

namespace calriVio.Utilities.Config
{
    /// <summary>
    /// The user's settings, kept in Config.json in the program's application-data folder: a
    /// section (CRootKey) holds either named values (CSecondNodeKey) or one value of its own.
    /// Every change is written to the file at once; a value never set reads as the type's default.
    /// </summary>
    public class ConfigTool
    {
        private const string ConfigFileName = "Config.json";
        private static readonly object _instanceLock = new object();
        private static ConfigTool _instance;

        private readonly object _lock = new object();
        private readonly string _configPath;
        private readonly JObject _root;

        internal ConfigTool(string configPath)
        {
            _configPath = configPath;
            _root = Load(configPath);
        }

        public static ConfigTool Instance
        {
            get
            {
                lock (_instanceLock)
                {
                    if (_instance == null)
                    {
                        _instance = new ConfigTool(Path.Combine(ApplicationTool.GetAPPDATAPath(), ConfigFileName));
                    }
                    return _instance;
                }
            }
        }

        public T GetValueOfSecondNode<T>(CRootKey rootKey, CSecondNodeKey secondKey)
        {
            lock (_lock)
            {
                return Convert<T>((_root[rootKey.ToString()] as JObject)?[secondKey.ToString()]);
            }
        }

        public void SetValueOfSecondNode(CRootKey rootKey, CSecondNodeKey secondKey, object value)
        {
            lock (_lock)
            {
                var section = _root[rootKey.ToString()] as JObject;
                if (section == null)
                {
                    section = new JObject();
                    _root[rootKey.ToString()] = section;
                }
                section[secondKey.ToString()] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                Save();
            }
        }

        public T GetValveOfRoot<T>(CRootKey rootKey)
        {
            lock (_lock)
            {
                return Convert<T>(_root[rootKey.ToString()]);
            }
        }

        public void SetValueOfRoot(CRootKey rootKey, object value)
        {
            lock (_lock)
            {
                _root[rootKey.ToString()] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
                Save();
            }
        }

        private T Convert<T>(JToken token)
        {
            if (token == null || token.Type == JTokenType.Null)
            {
                return default(T);
            }
            try
            {
                return token.ToObject<T>();
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("Config value <{0}> is no {1}: {2}", token.Path, typeof(T).Name, ex.Message));
                return default(T);
            }
        }

        private static JObject Load(string configPath)
        {
            if (!File.Exists(configPath))
            {
                return new JObject();
            }
            try
            {
                return JObject.Parse(File.ReadAllText(configPath));
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("Config file <{0}> unreadable, starting empty: {1}", configPath, ex.Message));
                return new JObject();
            }
        }

        private void Save()
        {
            try
            {
                File.WriteAllText(_configPath, _root.ToString(Formatting.Indented));
            }
            catch (Exception ex)
            {
                Trace.TraceError(string.Format("Config file <{0}> not saved: {1}", _configPath, ex.Message));
            }
        }
    }
}
