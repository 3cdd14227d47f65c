/*
 * Gives names to values read from or passed with the NCK variables: program status, operating
 * mode, control type, alarm clear conditions, per-tool catalogue data and create-tool results.
 */
namespace SinumerikVariables
{
    /// <summary>
    /// No member has value 0, so default(ProgStatus) matches no name.
    /// </summary>
    public enum ProgStatus
    {
        interrupted = 1,
        stopped = 2,
        in_progress = 3,
        waiting = 4,
        aborted = 5
    }

    public enum OpMode
    {
        JOG = 0,
        MDI = 1,
        AUTO = 2
    }

    public enum NCKType
    {
        s840D_pl = 0,
        FM_NC = 1000,
        s810D_pl = 2000,
        s802S = 3000,
        s802D = 4000,
        s840Di_pl = 5000,
        SOLUTIONLINE = 6000,
        s840D_sl = 10700,
        /// <summary>
        /// This shares 14000 with s802D_sl_NG, so a value of 14000 cast to NCKType cannot tell the
        /// two apart, and ToString may return either name.
        /// </summary>
        s802D_sl_TM = 14000,
        s802D_sl_NG = 14000,
        s840Di_sl = 15000
    }

    public enum AlarmClearInfo
    {
        PowerOn = 1,
        Reset = 2,
        Cancel = 3,
        Alarm_is_cancelled_by_NCK_software = 4,
        Alarm_is_cancelled_by_starting_a_program = 5,
        Alarm_is_cancelled_by_RESET_in_all_channels_of_the_bags = 6,
        Alarm_is_cancelled_by_RESET_in_all_channels_of_the_NC = 7
    }

    public struct ToolInfo
    {
        public ushort toolNo;
        /// <summary>
        /// As a string field in a struct, this is null until assigned.
        /// </summary>
        public string toolIdent;
        public ushort nrDuplo;
        public ushort numCuttEdges;
        public ushort toolInMag;
        public ushort toolInPlace;
    }

    public enum CreateToolMethodStatus
    {
        OK = 0,
        Tool_area_does_not_exist = 1,
        Tool_number_out_of_range = 2,
        Tool_does_not_exist = 3,
        Tool_active = 4,
    }
}
