/*
 * Models the planner's template settings: string settings such as currency and week start,
 * holidays, per-member resource options, and organizer data made of calendars and tables. The
 * nested classes form a tree that Json.NET turns into and out of text through fromJson and toJson.
 * Every constructor fills its list properties with empty lists, so a new object, or one read from
 * JSON that omits a list, still has an empty list to add to. Both helpers swallow errors: fromJson
 * returns null and toJson returns an empty string.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace UPSClient_PCL.Models
{
    public class TemplateOptions
    {
        /// <summary>
        /// Settings for one team resource. Hours and TimeOff are carried as given, with no checks
        /// on length or dates.
        /// </summary>
        public class ResourceOptions
        {
            public int Id { get; set; }
            public String Email { get; set; }
            public String Name { get; set; }
            public String Type { get; set; }
            public String Department { get; set; }
            public int[] Hours { get; set; }
            public bool Deleted { get; set; }
            public List<Holiday> TimeOff { get; set; }
            /// <summary>
            /// TimeOff starts empty, so a resource without time off serializes as an empty list
            /// rather than null.
            /// </summary>
            public ResourceOptions()
            {
                TimeOff = new List<Holiday>();
            }
        }

        /// <summary>
        /// Dates and the Yearly flag are plain strings here, and nothing in this type parses or
        /// checks them.
        /// </summary>
        public class Holiday
        {
            public int Id { get; set; }
            public String Name { get; set; }
            public String StartDate { get; set; }
            public String EndDate { get; set; }
            public String Yearly { get; set; }
        }

        /// <summary>
        /// Root of the organizer data, holding calendars and tables, each of which is an
        /// OrganizerItem.
        /// </summary>
        public class Organizer
        {
            public List<Calendar> Calendars { get; set; }
            public List<Table> Tables { get; set; }
            /// <summary>
            /// Both lists start empty, so items can be added straight after construction or after
            /// reading JSON that omits them.
            /// </summary>
            public Organizer()
            {
                Calendars = new List<Calendar>();
                Tables = new List<Table>();
            }
        }
        /// <summary>
        /// Shared identity of calendars and tables. Renamed and Deleted are nullable, so null, true
        /// and false are three distinct states, and null is written as null in JSON.
        /// </summary>
        public class OrganizerItem
        {
            public int ID { get; set; }
            public int TeamID { get; set; }
            public String Name { get; set; }
            public Nullable<bool> Renamed { get; set; }
            public Nullable<bool> Deleted { get; set; }
            /// <summary>
            /// Returns Name as is, which is null until Name is set.
            /// </summary>
            public override string ToString()
            {
                return this.Name;
            }
        }
        /// <summary>
        /// A named calendar holding its exceptions and work weeks, both empty at construction.
        /// </summary>
        public class Calendar : OrganizerItem
        {
            public List<CalendarException> Exceptions { get; set; }
            public List<CalendarWeek> WorkWeeks { get; set; }
            public Calendar()
            {
                Exceptions = new List<CalendarException>();
                WorkWeeks = new List<CalendarWeek>();
            }
        }

        /// <summary>
        /// One calendar exception tied to CalendarID. Its DateTime fields are not nullable, so
        /// unset ones serialize as DateTime.MinValue, and its Int16 fields default to 0.
        /// </summary>
        public class CalendarException
        {
            public int ID { get; set; }
            public int CalendarID { get; set; }
            public String Name { get; set; }
            public DateTime Start { get; set; }
            public DateTime End { get; set; }
            public bool IsWorking { get; set; }
            public DateTime FromTime1 { get; set; }
            public DateTime FromTime2 { get; set; }
            public DateTime FromTime3 { get; set; }
            public DateTime ToTime1 { get; set; }
            public DateTime ToTime2 { get; set; }
            public DateTime ToTime3 { get; set; }
            public Int16 Units { get; set; }
            public Int16 Every { get; set; }
            public Int16 WeekDays { get; set; }
            public Int16 MonthDay { get; set; }
            public Int16 MonthWeek { get; set; }
            public Int16 MonthWeekDay { get; set; }
            public DateTime YearDate { get; set; }
            public Int16 YearMonth { get; set; }
            public Nullable<bool> Deleted { get; set; }
        }

        /// <summary>
        /// One work-week rule tied to CalendarID. For each day it holds a default flag, a working
        /// flag and three from/to time pairs, and unset times hold DateTime.MinValue.
        /// </summary>
        public class CalendarWeek
        {
            public int ID { get; set; }
            public int CalendarID { get; set; }
            public String Name { get; set; }
            public DateTime Start { get; set; }
            public DateTime End { get; set; }

            public bool SundayIsDefault { get; set; }
            public bool SundayIsWorking { get; set; }
            public DateTime SundayFromTime1 { get; set; }
            public DateTime SundayFromTime2 { get; set; }
            public DateTime SundayFromTime3 { get; set; }
            public DateTime SundayToTime1 { get; set; }
            public DateTime SundayToTime2 { get; set; }
            public DateTime SundayToTime3 { get; set; }

            public bool MondayIsDefault { get; set; }
            public bool MondayIsWorking { get; set; }
            public DateTime MondayFromTime1 { get; set; }
            public DateTime MondayFromTime2 { get; set; }
            public DateTime MondayFromTime3 { get; set; }
            public DateTime MondayToTime1 { get; set; }
            public DateTime MondayToTime2 { get; set; }
            public DateTime MondayToTime3 { get; set; }

            public bool TuesdayIsDefault { get; set; }
            public bool TuesdayIsWorking { get; set; }
            public DateTime TuesdayFromTime1 { get; set; }
            public DateTime TuesdayFromTime2 { get; set; }
            public DateTime TuesdayFromTime3 { get; set; }
            public DateTime TuesdayToTime1 { get; set; }
            public DateTime TuesdayToTime2 { get; set; }
            public DateTime TuesdayToTime3 { get; set; }

            public bool WednesdayIsDefault { get; set; }
            public bool WednesdayIsWorking { get; set; }
            public DateTime WednesdayFromTime1 { get; set; }
            public DateTime WednesdayFromTime2 { get; set; }
            public DateTime WednesdayFromTime3 { get; set; }
            public DateTime WednesdayToTime1 { get; set; }
            public DateTime WednesdayToTime2 { get; set; }
            public DateTime WednesdayToTime3 { get; set; }

            public bool ThursdayIsDefault { get; set; }
            public bool ThursdayIsWorking { get; set; }
            public DateTime ThursdayFromTime1 { get; set; }
            public DateTime ThursdayFromTime2 { get; set; }
            public DateTime ThursdayFromTime3 { get; set; }
            public DateTime ThursdayToTime1 { get; set; }
            public DateTime ThursdayToTime2 { get; set; }
            public DateTime ThursdayToTime3 { get; set; }

            public bool FridayIsDefault { get; set; }
            public bool FridayIsWorking { get; set; }
            public DateTime FridayFromTime1 { get; set; }
            public DateTime FridayFromTime2 { get; set; }
            public DateTime FridayFromTime3 { get; set; }
            public DateTime FridayToTime1 { get; set; }
            public DateTime FridayToTime2 { get; set; }
            public DateTime FridayToTime3 { get; set; }

            public bool SaturdayIsDefault { get; set; }
            public bool SaturdayIsWorking { get; set; }
            public DateTime SaturdayFromTime1 { get; set; }
            public DateTime SaturdayFromTime2 { get; set; }
            public DateTime SaturdayFromTime3 { get; set; }
            public DateTime SaturdayToTime1 { get; set; }
            public DateTime SaturdayToTime2 { get; set; }
            public DateTime SaturdayToTime3 { get; set; }
            public Nullable<bool> Deleted { get; set; }
        }

        /// <summary>
        /// A named table with display settings and its columns, which start as an empty list.
        /// </summary>
        public class Table : OrganizerItem
        {
            public String EnglishName { get; set; }
            public bool AutoAdjust { get; set; }
            public Int16 DateFormat { get; set; }
            public bool LockFirstColumn { get; set; }
            public bool ResourceFlag { get; set; }
            public Int16 RowHeight { get; set; }
            public bool ShowInMenu { get; set; }
            public List<TableColumn> Columns { get; set; }
            public Table()
            {
                Columns = new List<TableColumn>();
            }
        }

        /// <summary>
        /// One column of the table with TableID; Deleted is nullable like the OrganizerItem flags.
        /// </summary>
        public class TableColumn
        {
            public int ID { get; set; }
            public int TableID { get; set; }
            public String Title { get; set; }
            public Int16 AlignData { get; set; }
            public Int16 AlignTitle { get; set; }
            public int FieldType { get; set; }
            public bool TextWrapping { get; set; }
            public Int16 Width { get; set; }
            public bool Wrapping { get; set; }
            public Nullable<bool> Deleted { get; set; }
        }

        #region Public properties
        /// <summary>
        /// These settings are free strings, and no member here restricts their values.
        /// </summary>
        public string Currency { get; set; }
        public string WeekStart { get; set; }
        public string TaskType { get; set; }
        public string TaskMode { get; set; }
        public string ProjectSummary { get; set; }
        public string RiskManagement { get; set; }

        /// <summary>
        /// The length is not checked here; the array is sent and received as it stands, and is null
        /// until set.
        /// </summary>
        public bool[] WorkDays { get; set; }

        public String ErrorMessage { get; set; }
        /// <summary>
        /// TeamId, TeamOptionsOnly and IsEditable default to 0 and false when the JSON omits them.
        /// </summary>
        public int TeamId { get; set; }
        public String BusinessName { get; set; }

        public List<Holiday> Holidays { get; set; }
        public List<ResourceOptions> TeamOptions { get; set; }
        public Boolean TeamOptionsOnly { get; set; }
        
        public Organizer OrganizerData { get; set; }
        public String FileId { get; set; }
        public Boolean IsEditable { get; set; }


        /// <summary>
        /// Fills Holidays, TeamOptions and OrganizerData, so a new object serializes with empty
        /// collections. WorkDays and the string settings stay null.
        /// </summary>
        public TemplateOptions()
        {
            Holidays = new List<Holiday>();
            TeamOptions = new List<ResourceOptions>();
            OrganizerData = new Organizer();
        }

        /// <summary>
        /// Null or empty input and any Json.NET failure both yield null, so callers cannot tell bad
        /// JSON from no JSON.
        /// </summary>
        public static TemplateOptions fromJson(string data)
        {
            if (!String.IsNullOrEmpty(data))
            {
                try
                {
                    // Json.NET runs the constructor first, so lists absent from data keep their
                    // empty defaults, while a property written as null in the JSON becomes null.
                    return JsonConvert.DeserializeObject<TemplateOptions>(data);
                }
                catch { }
            }
            return null;
        }

        /// <summary>
        /// A null object and any serialization failure both yield String.Empty, and fromJson turns
        /// that empty string back into null.
        /// </summary>
        public static string toJson(TemplateOptions data)
        {
            if (data != null)
            {
                try
                {
                    return JsonConvert.SerializeObject(data);
                }
                catch { }
            }
            return String.Empty;
        }
        #endregion
    }
}
