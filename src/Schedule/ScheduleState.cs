namespace Agent.Schedule
{
    /// <Summary>
    /// This class serves as an interface with the scheduler to return the status of the service
    /// when they return at their respective execution interval
    /// </Summary>
    public interface ScheduleTaskCallback
    {
        /// <summary>
        /// The scheduler calls this at each task's interval, passing the task id, name and
        /// interval.
        /// </summary>
        void TaskToExecute(int taskId, string taskName, int interval);
    }

    /// <summary>
    /// Schedule state
    /// </summary>
    public enum ScheduleTaskState : int
    {
        /// <summary>
        /// DO_NOT_EXIST is 0. The RUNNING_* request states let a disable or delete wait until the
        /// current run finishes.
        /// </summary>
        DO_NOT_EXIST = 0,
        DISABLED,            /** Disabled state */
        SCHEDULED,           /** Schduled, but not running */
        RUNNING,             /** Running Period */
        RUNNING_DISABLE_REQ, /** disable request received while running */
        RUNNING_DELETE_REQ   /** delete request received while running */
    }
}
