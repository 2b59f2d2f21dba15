/*
 * Holds one record of measured axis errors: an id, a date text, radius, speed, and the positive
 * and negative error on X and Y, all set through the constructor and kept as settable properties.
 */
using System;

namespace NcTune.QEC
{
    public class ErrorDataEntity
    {
        public ErrorDataEntity(int id, string data, double radius, double speed, double xPosiErr,
            double xNegaErr, double yPosiErr, double yNegaErr)
        {
            Id = id;
            // The data argument is stored in Date.
            Date = data;
            Radius = radius;
            Speed = speed;
            XPosiErr = xPosiErr;
            XNegaErr = xNegaErr;
            YPosiErr = yPosiErr;
            YNegaErr = yNegaErr;
        }

        public int Id { get; set; }
        public String Date { get; set; }

        public double Radius { get; set; }
        public double Speed { get; set; }
        public double XPosiErr { get; set; }
        public double XNegaErr { get; set; }
        public double YPosiErr { get; set; }
        public double YNegaErr { get; set; }
    }
}
