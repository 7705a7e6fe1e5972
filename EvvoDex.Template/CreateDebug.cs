/*
 * Writes timestamped trace lines through a CreateLog instance, filtered by a trace level. Each
 * WriteLine call rebuilds the static TraceSwitch, fixes its level at Info and takes a monitor on
 * it. It then writes a time line from CreateTimeNowString followed by the formatted message, and
 * swallows any exception raised while formatting or writing.
 */
using System;
using System.Diagnostics;
using System.Threading;

namespace EvvoDex.Template
{
	/// <summary>
	/// L[쐬Ȃ̃NX
	/// </summary>
    public static class CreateDebug
    {
        /// <summary>
        /// Set from CreateLog.GetInstance on every WriteLine call, and written as CreateDebug.log
        /// there because the params argument of the same name hides it.
        /// </summary>
        private static CreateLog log = null;

        /// <summary>
        /// Ef[^
        /// </summary>
        private static TraceSwitch traceSwitchValue;

        /// <summary>
        /// Efo^
        /// </summary>
        private const string SwitchName = "TraceSwith";

        /// <summary>
        /// Efo^
        /// </summary>
        private const string SwitchDescription = "Swith for output trace string. ";

        /// <summary>
        /// Ef[^̎擾
        /// </summary>
        public static TraceSwitch TraceSwitchValue
        {
            get
            {
                return traceSwitchValue;
            }
            set
            {
                traceSwitchValue = value;
            }
        }

        #region WriteLine

        /// <summary>
        /// w肳ꂽfoɒlޏo͂𑗂
        /// </summary>
        /// <param name="level">gbX̃x</param>
        /// <param name="format"></param>
        /// <param name="log"></param>
        public static void WriteLine(TraceLevel level, string format, params string[] log)
        {
            // With no arguments nothing is written, not even the timestamp, so a format string
            // without placeholders is ignored unless at least one argument is passed.
            if (log.Length == 0)
            {
                return;
            }

            // Replaces any switch assigned through TraceSwitchValue, so a level set by a caller
            // has no effect on the check below.
            traceSwitchValue = new TraceSwitch(SwitchName, SwitchDescription);
            CreateDebug.log = CreateLog.GetInstance();

            //gbXx[NɂgbX̏o[
            traceSwitchValue.Level = TraceLevel.Info;

            // With the level fixed at Info, Error, Warning and Info messages pass, while Verbose
            // (4) is greater than Info (3) and returns.
            if (level > TraceSwitchValue.Level || level == TraceLevel.Off)
                return;

            Monitor.Enter(TraceSwitchValue);

            try
            {
                string logTime = CreateTimeNowString();
                if (logTime != null)
                {
                    CreateDebug.log.WriteLine(logTime);
                }

                string writeLog = string.Format(format, log);

                CreateDebug.log.WriteLine(writeLog);

            }
            catch (Exception )
            {
                //pȂ
                return;
            }
            finally
            {
                try
                {
                    Monitor.Exit(TraceSwitchValue);
                }
                catch (Exception)
                {
                    //rpȂ
                }
            }
        }

        #endregion

        #region _

        /// <summary>
        /// ݂̎YƂg[Nw肷
        /// </summary>
        private static string CreateTimeNowString()
        {
            // Stays null if formatting throws, and WriteLine then skips the time line.
            string time = null;
            try
            {
                time = string.Format("*** {0} ***", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss.fff"));
            }
            catch (ArgumentException)
            {
                //pȂ
            }
            catch (FormatException)
            {
                //pȂ
            }
            return time;
        }
        #endregion
    }
}
