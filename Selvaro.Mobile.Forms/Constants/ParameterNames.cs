/*
 * Parameter name strings whose values differ from their member names, such as Frequency as "rf"
 * and Buffer as "wiegand_buffer", so code must use the constants rather than guess from the names.
 */
namespace Selvaro.Mobile.Forms.Constants
{
    public struct ParameterNames
    {
        public const string Frequency = "rf";
        public const string Mode = "reader_mode";
        public const string Interval = "timing_interval";
        public const string Delay = "trigger_read_delay";
        public const string Buffer = "wiegand_buffer";
        public const string Build = "code_build";
        public const string Width = "wiegand_pulse_width";
        public const string Period = "wiegand_pulse_period";
        public const string Hold = "led_hold";
        public const string LED = "led";
        public const string Audio = "audio";
    }
}
