/*
 * Turns rule definitions sent as JSON into checks on file-monitoring events and runs those checks.
 * The Rule constructor parses the JSON and uses reflection to create two objects: a criteria
 * object, named by RULE_VARIABLE_NAME, and an operators object, named by the Operations enum
 * member for the condition's OBJECT_ID. It then passes the raw rule value through the criteria's
 * getValue. validateEvent asks the criteria for the event-side value with getEventMapData and
 * hands that value and the rule value to the operator's checkEvent. Several criteria store what
 * they read from disk or compute in evt.eventMap, so later rules on the same event can reuse it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Agent.ProcessMonitor;
using Agent.Constants;
using System.Security.Principal;
using System.Text.RegularExpressions;
using Agent.Log;
using Agent.Common;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Agent.Reports;
using Agent.ProcessMonitor.Monitors;
using System.Collections;

namespace Agent.RuleValidator
{
    /// <summary>
    /// One parsed rule: the criteria that pulls a value out of an event, the operator that compares
    /// it, and the rule-side value that both of them receive.
    /// </summary>
    public class Rule
    {
        /// <summary>
        /// Class name of the criteria, taken from RULE_VARIABLE_NAME.
        /// </summary>
        public string ruleType;
        /// <summary>
        /// Class name of the operator, derived from the Operations enum.
        /// </summary>
        public string condition;
        /// <summary>
        /// Rule-side operand after getValue converts it: a List&lt;string&gt;, a string, a long, or
        /// null when the JSON has no value.
        /// </summary>
        public object value;
        public Hashtable ruleTypeJSON = null;
        public Hashtable conditionJSON = null;
        public criteria ruleObj;
        public operators conditionObj;
        public Rule(String ruleAsString)
        {
            // ruleAsString must be a JSON object with "rule" and "condition" keys and an optional
            // "value" key. Each nested object is turned back into text with ToString and parsed
            // again into its own Hashtable.
            Hashtable ruleHash = JsonAPI.JsonToHashtable(ruleAsString);
            ruleTypeJSON = JsonAPI.JsonToHashtable(ruleHash["rule"].ToString());
            ruleType = (string)ruleTypeJSON["RULE_VARIABLE_NAME"];

            // The type name is built from the rule variable, so "FileSize" gives
            // Agent.RuleValidator.FileSize. Assembly.CreateInstance returns null for a name with
            // no matching type, and the as-cast yields null for a type that is not a criteria.
            ruleObj = Assembly.GetExecutingAssembly().CreateInstance("Agent.RuleValidator." + ruleType) as criteria;
            conditionJSON = JsonAPI.JsonToHashtable(ruleHash["condition"].ToString());

            // OBJECT_ID is cast to Operations and the member's name picks the operator class. A
            // number with no named member turns into its digits, and no class here has a digit
            // name.
            int operationToActivate = int.Parse(conditionJSON["OBJECT_ID"].ToString());
            condition = ((Operations)operationToActivate).ToString();

            conditionObj = Assembly.GetExecutingAssembly().CreateInstance("Agent.RuleValidator." + condition) as operators;
            value = null;
            // ruleObj has to exist by this point, because the criteria decides how the server
            // value is parsed.
            if (ruleHash["value"] != null)
            {
                value = ruleObj.getValue(ruleHash["value"]);
            }
            // A list is joined with commas so the log shows its items and not the list type's
            // name.
            if (value is List<string>)
            {
                Logger.ReportConfig.InfoFormat("@@ ADDED PROFILE RULE: RuleType:{0}, Operation:{1}, value:{2}", ruleType, condition, string.Join(",", ((List<string>)value).ToArray()));
            }
            else
            { 
            Logger.ReportConfig.InfoFormat("@@ ADDED PROFILE RULE: RuleType:{0}, Operation:{1}, value:{2}", ruleType, condition, value);
            }
        }
        /// <summary>
        /// Returns the operator's verdict. A null event value counts as a match, so the rule does
        /// not block the event. A FileNotFoundException raised while reading or comparing gives
        /// false, and any other exception goes on to the caller.
        /// </summary>
        public Boolean validateEvent(Event evt)
        {
            try
            {    
                // The rule value is passed in as well, because AccessForm, FileProperty,
                // ObjectType and OwnerSID decide what to compute from the number the rule holds.
                Object eventValue = ruleObj.getEventMapData(evt, value);
            
                if (eventValue != null)
                {
                    Boolean operate = conditionObj.checkEvent(eventValue, value);
                    return operate;  
                }
                else
                {
                    
                   return true;  
                }
               
            }
           
            catch (FileNotFoundException) { return false; }
        }
    }
  
    /// <summary>
    /// Matches the event's user SID against a list of SIDs.
    /// </summary>
    public class UserSID : criteria
    {
        public object getValue(object valueFromServer)
        {
            // The server value is JSON whose userObject entry is bracketed text. Substring drops
            // the first and last characters, and Split cuts the rest on commas, so [a,b] becomes a
            // and b. Quotes and spaces around items stay, and In removes them when it compares.
            Hashtable hash = JsonAPI.JsonToHashtable(valueFromServer.ToString());
            string users = hash["userObject"].ToString();
            List<string> userList = new List<string>(users.Substring(1, users.Length - 2).Split(','));
            return userList;
        }
       public object getEventMapData(Event evt, object value)
        {  
            string UserIDreport = evt.UserSID();
            return UserIDreport;
        }
    }
    public class FileTypeExtension : criteria
    {

        /// <summary>
        /// Here the server value is the bracketed list itself, not a JSON object holding one.
        /// </summary>
        public object getValue(object valueFromServer)
        {
            string fileExtensions = valueFromServer.ToString();
            List<string> fileExtensionsList = new List<string>(fileExtensions.Substring(1, fileExtensions.Length - 2).Split(','));
            return fileExtensionsList;
        }
        public object getEventMapData(Event evt, object value)
        {
            String evtExtension = evt.FileTypeExtension();
            // When the event has a non-empty new extension, the result is "old,new", such as
            // "txt,docx". The splitting operators then test both parts.
            if (evt.newFileTypeExtension().Length > 0)
            {
                
                evtExtension = evt.FileTypeExtension() + ',' + evt.newFileTypeExtension();
            }
            return evtExtension;
        }
    }
    public class FileFolderName : criteria
    {

        /// <summary>
        /// The folder text is kept unchanged, so operators compare it as a single string.
        /// </summary>
        public object getValue(object valueFromServer)
        {
            string folderNames = valueFromServer.ToString();
            return folderNames;
        }
        public object getEventMapData(Event evt, object value)
        {
            String evtFolder = evt.FileFolderName();
            // A non-empty new file name is appended after a comma so the splitting operators test
            // both values.
            if (evt.NewFileName().Length > 0)
            {
                evtFolder = evtFolder + ',' + evt.NewFileName();
            }
            return evtFolder;
        }
    }
    public class LocalPath : criteria
    {

        public object getValue(object valueFromServer)
        {
            // The path text is kept unchanged as the single operand.
            string localpaths = valueFromServer.ToString();
            return localpaths;
        }
        public object getEventMapData(Event evt, object value)
        {
            String evtPath = evt.LocalPath();
            // Old and new paths are joined with a comma, the same way FileFolderName and
            // FileTypeExtension join theirs.
            if (evt.NewLocalPath().Length > 0)
            {
                evtPath = evtPath + ',' + evt.NewLocalPath();
            }
            return evtPath;
        }
    }

    public class ImageFileName : criteria
    {

        public object getValue(object valueFromServer)
        {
            string imageFileNames = valueFromServer.ToString();
            return imageFileNames;
        }
        public object getEventMapData(Event evt, object value)
        {
            // The event's image name is returned unchanged. Other criteria here treat "-" as
            // having no image name.
            String imageFileNames = evt.ImageFileName();
            return imageFileNames;
        }
    }
    public class ComputerAccount : criteria
    {
        public object getValue(object valueFromServer)
        {
            // Reads the computerObject entry and splits it the same way UserSID does.
            Hashtable hash = JsonAPI.JsonToHashtable(valueFromServer.ToString());
            string SID = hash["computerObject"].ToString();
            List<string> SIDList = new List<string>(SID.Substring(1, SID.Length - 2).Split(','));
            return SIDList;
        }
        public object getEventMapData(Event evt, object value)
        {
            // The event side is the same UserSID value, so computer SIDs are compared against the
            // event's SID.
            String evtValue = evt.UserSID();
            return evtValue;
        }
    }
    public class ActionID : criteria
    {
        
        public object getValue(object valueFromServer)
        {
            // Reads actionsList as bracketed, comma-separated text, giving a list of strings.
            Hashtable hash = JsonAPI.JsonToHashtable(valueFromServer.ToString());
            string ActionList = hash["actionsList"].ToString();
            List<string> ActionIDs = new List<string>(ActionList.Substring(1, ActionList.Length - 2).Split(','));
            return ActionIDs;
        }
        public object getEventMapData(Event evt, object value)
        {
            // A boxed long. The string operators compare its decimal text, so action 5 becomes "5"
            // and In matches it against a "5" entry.
            return (long)evt.eventMap["ActionID"];
        }
    }
    public class AccessForm : criteria
    {
        
        public object getValue(object valueFromServer)
        {
            Hashtable hash = JsonAPI.JsonToHashtable(valueFromServer.ToString());
            // The rule value is the form number taken from OBJECT_ID.
            long objectID = Convert.ToInt64(hash["OBJECT_ID"]);
            return objectID;
        }
        /// <summary>
        /// Returns the rule's own form number when the event fits that form, and 0 otherwise, so an
        /// equality operator against the rule value decides the outcome. For example, rule 2
        /// (network) with image name "-" returns 2, which IsEqual matches. Any rule value outside
        /// 1..2 gives 0.
        /// </summary>
        public object getEventMapData(Event evt, object value)
        {
            String evtValue = evt.ImageFileName();
            long eventForm = 0;
            long ruleForm = (long)value;
            if (ruleForm <= 2 && ruleForm >= 1)
            {   switch ((AccessForms)ruleForm) 
                {
                    case AccessForms.local: //PROCESSES
                        {
                            if (!(evtValue.Equals(null) || evtValue.Equals("-")))
                            {
                                eventForm = (long)AccessForms.local;
                            }
                            break;
                        }
                    case AccessForms.network: //OTHER APP
                        {
                            if (evtValue.Equals(null) || evtValue.Equals("-"))
                            {
                                eventForm = (long)AccessForms.network;
                            }
                            break;
                        }
                }
            }
              // The computed form is stored back on the event for later use.
              evt.eventMap["AccessForm"] = eventForm;
              return eventForm;
        }
    }

    public class FileSize : criteria
    {
        public object getValue(object valueFromServer)
        {
            // The rule size is given in megabytes and converted to bytes. For example, "5" becomes
            // 5 × 1024 × 1024 = 5,242,880.
            long filesize = (long.Parse(valueFromServer.ToString())*1024*1024);
            return filesize;
        }
        /// <summary>
        /// Returns the file size in bytes, taken from eventMap when it is present and read from
        /// disk otherwise. The first read is cached on the event. With no FileInfo the result is
        /// null, which validateEvent counts as a match.
        /// </summary>
        public object getEventMapData(Event evt, object value)
        {
            long fileSize = 0;
            if(evt.eventMap["FileSize"] == null)
            {
                FileInfo fileInfo = evt.getFileInfo();
                if (fileInfo != null)
                     {
                        evt.eventMap["FileSize"] = fileInfo.Length;
                        fileSize = fileInfo.Length;
                     }
                     else
                     {
                         return null;
                     }
            }
            else
            {
                // Convert.ToInt64 gives a boxed long, which the numeric operators need because
                // they unbox with a (long) cast.
                fileSize = Convert.ToInt64(evt.eventMap["FileSize"]);
            }
            return fileSize;
        }
    }
    public class FileProperty : criteria
    {
        public object getValue(object valueFromServer)
        {
            Hashtable hash = JsonAPI.JsonToHashtable(valueFromServer.ToString());
            // The rule holds the FileProperties number to test.
            long objectID = Convert.ToInt64(hash["OBJECT_ID"]);
            return objectID;
        }
        /// <summary>
        /// Returns the rule's property number when the file has that attribute set, and 0
        /// otherwise. For example, a rule for isHidden on a hidden file returns the same number as
        /// the rule, so IsEqual matches. Rule values outside 1..6, or a missing FileInfo, give 0.
        /// </summary>
        public object getEventMapData(Event evt, object value)
        {
            FileInfo fileInfo = evt.getFileInfo();
            long eventProperty = 0;
            if (fileInfo != null)
            {
                FileAttributes fileAttributes = fileInfo.Attributes;
                // Directories and deleted files always give 0, so an attribute rule never matches
                // them.
                if (!(((bool)evt.eventMap["IsDirectory"]) || (long)evt.eventMap["ActionID"] == ActionConstant.FILE_FOLDER_DELETED))
                {
                    // Each case tests exactly one FileAttributes flag with a bitwise AND and
                    // ignores the others.
                    long ruleProperty = (long)value;
                    if (ruleProperty <= 6 && ruleProperty >= 1)
                    {
                        switch ((FileProperties)ruleProperty)
                        {
                            case FileProperties.isReadOnly:
                                {
                                    if ((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                                    {
                                        eventProperty = (long)FileProperties.isReadOnly;
                                    }
                                    break;
                                }
                            case FileProperties.isHidden:
                                {
                                    if ((fileAttributes & FileAttributes.Hidden) == FileAttributes.Hidden)
                                    {
                                        eventProperty = (long)FileProperties.isHidden;
                                    }
                                    break;
                                }
                            case FileProperties.isEncrypted:
                                {
                                    if ((fileAttributes & FileAttributes.Encrypted) == FileAttributes.Encrypted)
                                    {
                                        eventProperty = (long)FileProperties.isEncrypted;
                                    }
                                    break;
                                }
                            case FileProperties.isCompressed:
                                {
                                    if ((fileAttributes & FileAttributes.Compressed) == FileAttributes.Compressed)
                                    {
                                        eventProperty = (long)FileProperties.isCompressed;
                                    }
                                    break;
                                }
                            case FileProperties.isSystem:
                                {
                                    if ((fileAttributes & FileAttributes.System) == FileAttributes.System)
                                    {
                                        eventProperty = (long)FileProperties.isSystem;
                                    }
                                    break;
                                }
                            case FileProperties.isTemporary:
                                {
                                    if ((fileAttributes & FileAttributes.Temporary) == FileAttributes.Temporary)
                                    {
                                        eventProperty = (long)FileProperties.isTemporary;
                                    }
                                    break;
                                }
                        }
                    }
                }
            }
            return eventProperty;
        }
    }
    public class CreationTime : criteria
    {
        public object getValue(object valueFromServer)
        {
            // The server sends INPUT and a PERIOD object whose VALUE is in hours. Their product is
            // the window in hours.
            Hashtable hash = JsonAPI.JsonToHashtable(valueFromServer.ToString());
            Hashtable period = JsonAPI.JsonToHashtable(hash["PERIOD"].ToString());
            // For example, INPUT 3 and VALUE 24 give 72 hours. At 36,000,000,000 ticks per hour
            // that is 2,592,000,000,000. Ticks and Windows file times both count 100-nanosecond
            // units, so the operators can subtract this from ToFileTime.
            long hours = Convert.ToInt64(hash["INPUT"]) * Convert.ToInt64(period["VALUE"]);
            // The rule keeps the window's length. Before and Within measure it back from the time
            // each event is checked, so a long-lived rule does not slide.
            return hours * TimeSpan.TicksPerHour;
        }
        /// <summary>
        /// The time is kept as the decimal text of a Windows file time. "0" means unknown, and only
        /// then is the file read. If no FileInfo exists the value stays "0", which Before treats as
        /// older than any cutoff.
        /// </summary>
        public object getEventMapData(Event evt, object value)
        {
            string creationTime = evt.eventMap["CreationTime"].ToString();
            if (creationTime.Equals("0"))
            {
                FileInfo fileInfo = evt.getFileInfo();
                if (fileInfo != null)
                {
                    creationTime = fileInfo.CreationTime.ToFileTime().ToString();
                }

            }
            // Written back so later rules on the same event do not read the disk again.
            evt.eventMap["CreationTime"] = creationTime;
            return creationTime;
        }
    }
    public class LastAccessTime : criteria
    {
        /// <summary>
        /// Same window arithmetic as CreationTime: INPUT times PERIOD VALUE hours, in ticks.
        /// </summary>
        public object getValue(object valueFromServer)
        {
            Hashtable hash = JsonAPI.JsonToHashtable(valueFromServer.ToString());
            Hashtable period = JsonAPI.JsonToHashtable(hash["PERIOD"].ToString());
            long hours = Convert.ToInt64(hash["INPUT"]) * Convert.ToInt64(period["VALUE"]);
            return hours * TimeSpan.TicksPerHour;
        }
        public object getEventMapData(Event evt, object value)
        {
            // Same "0"-means-unknown lookup and caching as CreationTime, using the last access
            // time.
            string lastAccessTime = evt.eventMap["LastAccessTime"].ToString();
            if (lastAccessTime.Equals("0"))
            {
                FileInfo fileInfo = evt.getFileInfo();
                if (fileInfo != null)
                {
                    lastAccessTime = fileInfo.LastAccessTime.ToFileTime().ToString();
                }

            }
            evt.eventMap["LastAccessTime"] = lastAccessTime;
            return lastAccessTime;
        }
    }

    public class LastWriteTime : criteria
    {
        public object getValue(object valueFromServer)
        {
            // Same window arithmetic as CreationTime, for the last write time.
            Hashtable hash = JsonAPI.JsonToHashtable(valueFromServer.ToString());
            Hashtable period = JsonAPI.JsonToHashtable(hash["PERIOD"].ToString());
            long hours = Convert.ToInt64(hash["INPUT"]) * Convert.ToInt64(period["VALUE"]);
            return hours * TimeSpan.TicksPerHour;
        }
        public object getEventMapData(Event evt, object value)
        {
            // Same lookup and caching as CreationTime, using the last write time.
            string lastWriteTime = evt.eventMap["LastWriteTime"].ToString();
            if (lastWriteTime.Equals("0"))
            {
                FileInfo fileInfo = evt.getFileInfo();
                if (fileInfo != null)
                {
                    lastWriteTime = fileInfo.LastWriteTime.ToFileTime().ToString();
                }

            }
            evt.eventMap["LastWriteTime"] = lastWriteTime;
            return lastWriteTime;
        }
    }
    public class ObjectType : criteria
    {
        public object getValue(object valueFromServer)
        {
            // Unlike most criteria, this one expects the value as a JObject and casts it directly
            // instead of reparsing text.
            JObject hash = (JObject)valueFromServer;
            long objectID = (long)hash["OBJECT_ID"];
            return objectID;
        }
        /// <summary>
        /// Returns the rule's type number when the event fits it: files for non-directories and
        /// folders for directories. "both" fits any event. Values outside 1..3 give 0.
        /// </summary>
        public object getEventMapData(Event evt, object value)
        {
            long eventObjectType = 0;
            long ruleObjectType = (long)value;
            if (ruleObjectType <= 3 && ruleObjectType >= 1)
            {
                switch ((MonitorTypes)ruleObjectType)
                {
                    case MonitorTypes.files:
                        {
                            if (!((bool)evt.eventMap["IsDirectory"]))
                            {
                                eventObjectType = (long)MonitorTypes.files;
                            }
                            break;
                        }
                    case MonitorTypes.folders:
                        {
                            if (((bool)evt.eventMap["IsDirectory"]))
                            {

                                eventObjectType = (long)MonitorTypes.folders;
                            }
                            break;
                        }
                    case MonitorTypes.both:
                        {
                            eventObjectType = (long)MonitorTypes.both;
                            break;
                        }
                  
                }
            }
            return eventObjectType;
        }

    }

    public class ObjectId : criteria
    {
        /// <summary>
        /// Builds the list of folder IDs the rule covers: each listed share plus the subShares of
        /// its entry in FolderManager.folderMap. For example, share 7 with sub-shares 8 and 9 gives
        /// "7", "8", "9". The list is built once, when the Rule is constructed.
        /// </summary>
        public object getValue(object valueFromServer)
        {
            if (valueFromServer != null)
            {
                Hashtable hash = JsonAPI.JsonToHashtable(valueFromServer.ToString());
                string shares = hash["sharesList"].ToString();
                List<string> sharesList = new List<string>(shares.Substring(1, shares.Length - 2).Split(','));
                List<string> denyList = new List<string>();
                foreach (string share in sharesList)
                {
                    denyList.Add(share);
                    // Shares with no folderMap entry, or with a null entry, add only themselves.
                    if (FolderManager.folderMap.ContainsKey(long.Parse(share)))
                    {
                        MonitorObject mon = FolderManager.folderMap[long.Parse(share)];
                        if (mon != null)
                            foreach (long ss in mon.subShares)
                            {
                                denyList.Add(ss.ToString());
                            }
                    }
                }
                return denyList;
            }
            else
                return null;
        }

        public object getEventMapData(Event evt, object value)
        {
            // An event without a FolderID returns null, so validateEvent counts it as a match.
            if (evt.eventMap["FolderID"] != null)
            {
                long val = (long)evt.eventMap["FolderID"];
                return val;
            }
            else
                return null;
        }
    }
    public class OwnerSID : criteria
    {
        public object getValue(object valueFromServer)
        {
            // The rule holds an EventGenerator number taken from the JObject's OBJECT_ID.
            JObject hash = (JObject)valueFromServer;
            long objectID = (long)hash["OBJECT_ID"];
            return objectID;
        }
        /// <summary>
        /// Finds the file owner's SID and compares it with the event's user SID, ignoring case. It
        /// returns the owner number when they are equal and the others number when they differ, to
        /// match what the rule asks for. Values outside 1..2 give 0.
        /// </summary>
        public object getEventMapData(Event evt, object value)
        {
            string eventValue = null;
            if (evt.eventMap["OwnerSID"] == null)
            {
                // The owner comes from the file's access control list at LocalPath and is cached
                // in eventMap, so the lookup runs once per event.
                eventValue = System.IO.File.GetAccessControl(evt.LocalPath()).GetOwner(typeof(SecurityIdentifier)).ToString();
                evt.eventMap["OwnerSID"] = eventValue;
            }
            else
            {
                eventValue = (string)evt.eventMap["OwnerSID"];
            }
            long eventGenerator = 0;
            long ruleGenerator = (long)value;
            if (ruleGenerator <= 2 && ruleGenerator >= 1)
            {
                switch ((EventGenerator)ruleGenerator)
                {
                    case EventGenerator.owner: //Deletes by Owner
                        {
                            if (evt.UserSID().Equals(eventValue, StringComparison.OrdinalIgnoreCase))
                            {
                                eventGenerator = (long)EventGenerator.owner;
                            }
                            break;
                        }
                    case EventGenerator.others: //Deletes by other users..
                        {
                            if (!evt.UserSID().Equals(eventValue, StringComparison.OrdinalIgnoreCase))
                            {
                                eventGenerator = (long)EventGenerator.others;
                            }
                            break;
                        }
                }
            }
            // The result is also kept on the event under EventGeneratedBy.
            evt.eventMap["EventGeneratedBy"] = eventGenerator;
            return eventGenerator;
        }
    }
    public class ClientIpList : criteria
    {
        public object getValue(object valueFromServer)
        {
            // The rule's IP text is kept unchanged as the operand.
            string clientIplist = valueFromServer.ToString();
            return clientIplist;
        }
        public object getEventMapData(Event evt, object value)
        { 
                //ClientIpList gets value only for remotedesktops and mapped drives 
                String ClientIpList = "-";
                // The lookup only runs when the image name is "-". The result is read from
                // eventMap after GetSourceIP(evt) is called.
                if (evt.eventMap["ImageFileName"].ToString().Equals("-"))
                {
                    EventSourceResolver.Instance.GetSourceIP(evt);
                    ClientIpList = evt.eventMap["ClientIpList"].ToString();
                }
                return ClientIpList;
            
        }
    }
    public class ClientHostList : criteria
    {
        public object getValue(object valueFromServer)
        {
            // The rule's host text is kept unchanged as the operand.
            string clientHostlist = valueFromServer.ToString();
            return clientHostlist;
        }
        public object getEventMapData(Event evt, object value)
        {
            //ClientHostList gets value only for remotedesktops and mapped drives 
                String ClientHostList = "-";
                if (evt.eventMap["ImageFileName"].ToString().Equals("-"))
                {
                    // Uses the same GetSourceIP call as ClientIpList, then reads the
                    // ClientHostList entry from the event.
                    EventSourceResolver.Instance.GetSourceIP(evt);
                    ClientHostList = evt.eventMap["ClientHostList"].ToString();
                }
                return ClientHostList;
            
        }
    }
    /// <summary>
    /// Operators receive the event value first and the rule value second, as validateEvent passes
    /// them.
    /// </summary>
    public class IsEqual : operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean equals = false;
            // The event text is split on commas, so "old,new" values from the criteria are tested
            // part by part.
            List<string> res = new List<string>(eventValue.ToString().Split(','));
            if (ruleValue !=null && eventValue != null) { 
                foreach (string event_value in res)
                    {
                       // Each part is trimmed and compared with the rule text, ignoring case. One
                       // equal part is enough: "txt,docx" against "DOCX" gives true.
                       if (event_value.Trim().Equals(ruleValue.ToString(), StringComparison.OrdinalIgnoreCase))
                         {
                          equals = true;
                         }
                }
            }
            else if (eventValue ==null)
            {
                equals = true;
            }
            return equals;
        }
    }
    public class NotEqual : operators
    {
        /// <summary>
        /// The negation of IsEqual: true only when no comma-separated part equals the rule text.
        /// "txt,docx" against "txt" gives false.
        /// </summary>
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean notEqual = false;
            List<string> res = new List<string>(eventValue.ToString().Split(','));
            if (ruleValue != null && eventValue != null)
            {
                foreach (string event_value in res)
                {
                    if (event_value.Trim().Equals(ruleValue.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        notEqual = true;
                    }
                }
            }
            else if (eventValue ==null)
            {
                notEqual = true;
            }
            return !notEqual;
        }
    }
    public class Contains:operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean contains = false;
            List<string> res = new List<string>(eventValue.ToString().Split(','));
            if (ruleValue != null && eventValue != null)
            {
                foreach (string event_value in res)
                {
                    // Both sides are lowercased with the invariant culture, so "C:\Data\Report"
                    // contains "data".
                    if (event_value.Trim().ToLowerInvariant().Contains(ruleValue.ToString().ToLowerInvariant()))
                    {
                        contains = true;
                    }
                }
            }
            else if (eventValue ==null)
            {
                contains = true;
            }
            return contains;
        }
    }
    public class DoesNotContain : operators
    {
        /// <summary>
        /// The negation of Contains: true only when no part contains the rule text, ignoring case.
        /// </summary>
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean contains = false;
            List<string> res = new List<string>(eventValue.ToString().Split(','));
            if (ruleValue != null && eventValue != null)
            {
                foreach (string event_value in res)
                {
                    if (event_value.Trim().ToLowerInvariant().Contains(ruleValue.ToString().ToLowerInvariant()))
                    {
                        contains = true;
                    }
                }
            }
            else if (eventValue ==null)
            {
                contains = true;
            }
            return !contains;
        }
    }
    public class StartsWith : operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean starts_with = false;
            List<string> res = new List<string>(eventValue.ToString().Split(','));
            if (ruleValue != null && eventValue != null)
            {
                foreach (string event_value in res)
                {
                    // Any trimmed part that starts with the rule text, ignoring case, is enough
                    // for a match.
                    if (event_value.Trim().StartsWith(ruleValue.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        starts_with = true;
                    }
                }
            }
            else if (eventValue ==null)
            {
                starts_with = true;
            }
            return starts_with;
        }
    }
    public class DoesNotStartWith : operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean startswith = false;
            // Unlike StartsWith, this tests the whole event text without splitting it. With
            // "old,new", only the start of "old" counts.
            if (eventValue.ToString().StartsWith(ruleValue.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                startswith = true;
            }
            return !startswith;
        }
    }
    public class EndsWith: operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean ends_with = false;
            // The whole text is tested without splitting, so with "old,new" only the end of "new"
            // counts.
            if (eventValue.ToString().EndsWith(ruleValue.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                ends_with = true;
            }
            return ends_with;
        }
    }
    public class DoesNotEndWith: operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean endswith = false;
            // The negation of EndsWith over the whole unsplit text.
            if (eventValue.ToString().EndsWith(ruleValue.ToString(), StringComparison.OrdinalIgnoreCase))
            {
                endswith = true;
            }
            return !endswith;
        }
    }
    public class MatchesRegex: operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean regexmatch = false;
            try
            {
                // The rule text is the pattern and is matched anywhere in the whole event text
                // unless it is anchored. Matching is case-sensitive. An invalid pattern is logged
                // and gives false.
                Match match = Regex.Match(eventValue.ToString(), ruleValue.ToString());
                if (match.Success)
                {
                    regexmatch = true;
                }
            }
            catch (Exception ex) { Logger.Event.InfoFormat("Regex invalid pattern" + ex); }
            return regexmatch;
        }
    }
    
    public class GreaterThan : operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean greater = false;
            // Both values are unboxed as long, so each must be a boxed long, such as FileSize's.
            // For example, a 6,000,000-byte file against a 5 MB rule (5,242,880) gives true.
            if ((long)eventValue > (long)ruleValue)
            {
                greater = true;
            }
            return greater;
        }
    }
    public class GreaterThanOrEqualTo : operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean greaterorequal = false;
            // Same unboxing as GreaterThan. A value equal to the rule value also passes.
            if ((long)eventValue >= (long)ruleValue)
            {
                greaterorequal = true;
            }
            return greaterorequal;
        }
    }
    public class LesserThan : operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean lesser = false;
            // Same unboxing as GreaterThan. A value equal to the rule value fails.
            if ((long)eventValue < (long)ruleValue)
            {
                lesser = true;
            }
            return lesser;
        }
    }
    public class LesserThanOrEqualTo : operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean lesserorequal = false;
            // Same unboxing as GreaterThan. A value equal to the rule value passes.
            if ((long)eventValue <= (long)ruleValue)
            {
                lesserorequal = true;
            }
            return lesserorequal;
        }
    }
    public class Before: operators
    { 
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean before = false;
            // Timestamps are stored as strings, so Convert parses them. The cutoff is the rule's
            // window before now. "Before" means at or older than the cutoff. An unknown time of
            // "0" is always before.
            if (Convert.ToInt64(eventValue) <= System.DateTime.Now.ToFileTime() - Convert.ToInt64(ruleValue))
            {
                before = true;
            }
            return before;
        }
    }
    public class Within: operators
    {
        public Boolean checkEvent(object eventValue, object ruleValue)
        {
            Boolean within = false;
            // The exact complement of Before. With window W at time F, an event at F − W is
            // Before, while one at F − W + 1 is Within. An unknown time of "0" is never Within.
            if (Convert.ToInt64(eventValue) > System.DateTime.Now.ToFileTime() - Convert.ToInt64(ruleValue))
            {
                within = true;
            }
            return within;
        }
    }
    public class In : operators
    { 
      /// <summary>
      /// The rule value must be a List&lt;string&gt;, such as UserSID, ComputerAccount, ActionID or
      /// ObjectId produce. Each event part is compared with each list item, ignoring case.
      /// </summary>
      public Boolean checkEvent(object eventValue, object ruleValue)
        {
            List<string> res = new List<string>(eventValue.ToString().Split(','));
            Boolean isIn = false;
            if (ruleValue !=null && eventValue != null) {
                string ruleString;
                foreach (string event_value in res)
                {
                    foreach (string rule_value in (List<string>)ruleValue)
                    {
                        // Double quotes become spaces and are then trimmed away, so an item like
                        // "S-1-5" with quotes equals the event's S-1-5.
                        ruleString = rule_value.Replace('"', ' ');
                        if (event_value.Trim().Equals(ruleString.Trim(), StringComparison.OrdinalIgnoreCase))
                        {
                            isIn = true;
                            break;
                        }
                    }
                    // The first match ends both loops, because one hit decides the result.
                    if (isIn)
                        break;
                }
            }
            else if (eventValue == null)
            {
                isIn = true;
            }
            return isIn;
        }
    }
}
