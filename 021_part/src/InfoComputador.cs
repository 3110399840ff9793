namespace UpdateLmpService
{
    /// <summary>
    /// The report sent to the blacklist: the first active adapter's address and the run's log.
    /// </summary>
    public class InfoComputador
    {
        public string macAddress { get; set; }

        public string log { get; set; }
    }
}
