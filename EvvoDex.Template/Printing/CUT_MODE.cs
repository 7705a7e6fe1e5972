namespace EvvoDex.Template.Printing
{
    /// <summary>
    /// ラベルカットのタイミングです。値は CustomSettingInfo.BCutPositionList の位置と同じです。
    /// </summary>
    public enum CUT_MODE
    {
        /// <summary>
        /// ジョブの先頭でカット
        /// </summary>
        CUT_INJOB_BEGINNING = 0,
        /// <summary>
        /// ジョブの終わりでカット
        /// </summary>
        CUT_AFTERJOB = 1,
        /// <summary>
        /// 即時カット
        /// </summary>
        CUT_INJOB_DIRECT = 2,
        /// <summary>
        /// レコード単位でカット
        /// </summary>
        CUT_INJOB_RECORD = 3,
        /// <summary>
        /// ジョブの途中でドライバーの設定に従ってカット
        /// </summary>
        CUT_INJOB_DRV = 4,
        /// <summary>
        /// グループ単位でカット
        /// </summary>
        CUT_INJOB_GROUP_PRINT = 5,
        /// <summary>
        /// グループ内でカット
        /// </summary>
        CUT_INJOB_CUTINGROUP = 6,
        /// <summary>
        /// レコード内でカット
        /// </summary>
        CUT_INJOB_CUTINRECORD = 8,
    }
}
