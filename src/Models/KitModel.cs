namespace UPSClient_PCL.Models
{
    public class KitModel
    {
        public string Number { get; set; }

        public string LandingPage { get; set; }

        public string Location { get; set; }
    }
}
