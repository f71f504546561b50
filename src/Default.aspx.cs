/*
 * Computes local sunrise or sunset times from a day of the year, a stored longitude and latitude,
 * and an hour offset, then formats the result as hours and minutes. The coordinates must be stored
 * through c_sunset_sunrise before calculate reads them. Get_Data returns a location row from a
 * MySQL table as strings, and ip_to_number turns a dotted four-part address into the single number
 * such a query can match against.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using MySql.Data.MySqlClient; 

namespace SunsetSunrise
{
    public partial class sunset_sunrise : System.Web.UI.Page
    {
        /// <summary>
        /// Read by calculate; both stay 0.0 until c_sunset_sunrise sets them.
        /// </summary>
        private double longitude;
        private double latitude;

        protected void Page_Load(object sender, EventArgs e)
        {
        }
        public void c_sunset_sunrise(double longitude,double latitude)
        {
            this.longitude = longitude;
            this.latitude  = latitude;
        }

        protected double calculate(DateTime date, int set_rise, double offset)
        {
            // Longitude expressed in hours, since 15 degrees equal one hour; longitude 30 gives
            // zone 2.
            double zone = (longitude / 15.0);
            double base_time = 0.0;

            if (set_rise == 1)            //sunrise calculation
            {
                // Approximate event time as a fractional day; for day 1 at zone 2 this is 1 + (6 -
                // 2) / 24 = 1.1667.
                base_time = Convert.ToDouble(date.DayOfYear) + ((6.0 - zone) / 24.0);
            }

            else if (set_rise == 0)    //sunset calculation
            {
                base_time = Convert.ToDouble(date.DayOfYear) + ((18.0 - zone) / 24.0);
            }

            // If set_rise is neither 1 nor 0, base_time stays 0.0 and the rest runs on that value.
            double sun_mean = (0.9856 * base_time) - 3.289;

            double sun_true = sun_mean + 1.916 * Math.Sin(sun_mean * D2R) + 0.02 * Math.Sin(2.0 * sun_mean * D2R) + 282.634;
            
            // A single add or subtract brings the angle back into 0 to 360 degrees.
            if (sun_true > 360.0)
                sun_true -= 360.0;
            else if (sun_true < 0.0)
                sun_true += 360.0;

            // Atan returns only -90 to 90 degrees, so the quadrant is restored below.
            double sun_asc = R2D * Math.Atan(0.91764 * Math.Tan(sun_true * D2R));

            if (sun_asc > 360.0)
                sun_asc -= 360.0;
            else if (sun_asc < 0.0)
                sun_asc += 360.0;

            double first_q1 = Math.Floor(sun_true / 90.0) * 90.0;
            double second_q1 = Math.Floor(sun_asc / 90.0) * 90.0;

            sun_asc += (first_q1 - second_q1);
            sun_asc /= 15.0;

            double sun_declination = 0.39782 * Math.Sin(sun_true * D2R);
            double cos_declination = Math.Cos(Math.Asin(sun_declination));

            double zenith = 90.0;
            // Values above 1 or below -1 mean the sun stays below or above the horizon all day.
            double cos_local_hour = (Math.Cos(zenith * D2R) - sun_declination * Math.Sin(latitude * D2R)) / ( cos_declination * Math.Cos(latitude * D2R));

            if (cos_local_hour > 1)
                Response.Write("Sun never rises on this day. "+ date.Year + "/" + date.Month + "/" + date.Day + "<br />");
            else if (cos_local_hour < -1)
                Response.Write("Sun never sets on this day. " + date.Year + "/" + date.Month + "/" + date.Day + "<br />");

            double local_hour = 0.0;

            if (set_rise == 1)
            {
                // Sunrise takes the hour angle from 360 degrees so that it falls before solar
                // noon.
                local_hour = 360.0 - R2D * Math.Acos(cos_local_hour);
            }
            else if (set_rise == 0)
            {
                local_hour = R2D * Math.Acos(cos_local_hour);
            }

            local_hour /= 15.0;

            double mean_time = local_hour + sun_asc - (0.06571 * base_time) - 6.622;

            // Subtracting zone gives UTC; adding offset then gives the caller's local time.
            double greenwich_meantime = mean_time - zone;
            double local_meantime = greenwich_meantime + offset;

            // One wrap returns the time to the 0 to 24 hour range.
            if (local_meantime > 24.0)
                local_meantime -= 24.0;
            else if (local_meantime < 0.0)
                local_meantime += 24.0;

            return local_meantime;
        }

        /// <summary>
        /// Example: 6.75 gives hour 6 and minutes 405 - 360 = 45, so "6:45"; 6.05 gives "6:03"
        /// through the zero padding.
        /// </summary>
        protected string convert_to_hour(double time)
        {
            int hour = Convert.ToInt32(Math.Floor(time));
            int min = Convert.ToInt32(Math.Floor(time * 60)) - hour * 60;

            if (min < 10)
                return (hour + ":0"+min);
            else
                return (hour + ":" + min);
        }
        
        /// <summary>
        /// Returns time_zone, country_code, latitude and longitude from the first result row, in
        /// that order; if there are no rows, Rows[0] throws.
        /// </summary>
        public static string[] Get_Data(string query, params MySqlParameter[] parameters)
        {
            object time_zone, country_code, latitude, longitude;
            
            string connectionString = "SERVER=localhost;" +
                "DATABASE=ip2location;" + "UID=root;" + "PASSWORD=<password>;";
            
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            using (MySqlCommand command = new MySqlCommand())
            using (MySqlDataAdapter adapter = new MySqlDataAdapter())
            using (DataSet dataset = new DataSet())
            {
                command.CommandText = query;
                command.Connection = connection;
                command.Parameters.AddRange(parameters);
                adapter.SelectCommand = command;
                
                DataTable table = new DataTable();
                // Fill opens and closes the connection itself.
                adapter.Fill(table);
                 
                time_zone = table.Rows[0]["time_zone"];             
                country_code = table.Rows[0]["country_code"];
                latitude = table.Rows[0]["latitude"];
                longitude = table.Rows[0]["longitude"];
                string[] Location = new string[] { 
                Convert.ToString(time_zone), 
                Convert.ToString(country_code),
                Convert.ToString(latitude),
                Convert.ToString(longitude) 
            };

                return Location;
            }
            
        }
        
        /// <summary>
        /// Returns a*16777216 + b*65536 + c*256 + d for parts a.b.c.d; fewer than four parts make
        /// cmp[i] throw.
        /// </summary>
        public long ip_to_number(string ip_addr)
        {
            string[] cmp; //component
            int[] cmpInt = new int[4];

            string[] sep = new string[1];
            sep[0] = ".";
            cmp = ip_addr.Split(sep, StringSplitOptions.None);

            for (int i = 0; i <= 3; i++)
            {
                cmpInt[i] = Convert.ToInt32(cmp[i]);
            }

            // The cast to long keeps a first part of 128 or more from overflowing int.
            return ((long)cmpInt[0] * 16777216) + (cmpInt[1] * 65536) + (cmpInt[2] * 256) + cmpInt[3];
        }

        private static double ConvertDegreeToRadian(double degree)
        {
            return (degree * Math.PI) / 180.0;
        }

        private static double ConvertRadianToDegree(double radian)
        {
            return (radian * 180.0) / Math.PI;
        }

        private double D2R = 0.017453292519943295;   //The radian for degree 1
        private double R2D = 57.29577951308232;      //The degree for radian 1


    }//class over

}
