/*
 * Event with one device's latitude, longitude and server time, which hub clients also receive.
 */
using System;

namespace Zalvotia.Ics.Helmet.Records.Etos;

public class HelmetRecordEto
{
    public string DeviceNo { get; set; } = string.Empty;
    public double Lat { get; set; }
    public double Lng { get; set; }
    public DateTime ServerTime { get; set; }
}
