namespace Agent.RuleValidator
{
    /// <summary>
    /// Implementations turn a server-supplied rule value into a usable form (getValue) and pick the
    /// matching value out of an event (getEventMapData).
    /// </summary>
    public interface criteria
    {
        object getValue(object valueFromServer);

        object getEventMapData(Agent.ProcessMonitor.Event evt, object value);
    }

    /// <summary>
    /// Monitor/Exclude sub-rules
    /// userName		=> monitor/exclude file events for specific users
    /// sids			=> monitor/exclude file events for specific users (by SID's)
    /// isHidden		=> monitor/exclude file/folders based on isHidden propery
    /// isEncrypted		=> monitor/exclude file/folders based on isEncrypted propery
    /// isCompressed	=> monitor/exclude file/folders based on isCompressed propery
    /// isReadOnly		=> monitor/exclude file/folders based on isReadOnly propery
    /// isSystem		=> monitor/exclude file/folders based on isSystem propery
    /// isTemporary		=> monitor/exclude file/folders based on isTemporary propery
    /// EventGenerator			=> monitor/exclude file/folders based on owner
    /// AccessForms		=> monitor/exclude file/folders based on local/network path
    /// </summary>
    public interface operators
    {
        /// <summary>
        /// Returns whether the event value satisfies the rule value under this operator.
        /// </summary>
        bool checkEvent(object eventValue, object ruleValue);
    }
}
