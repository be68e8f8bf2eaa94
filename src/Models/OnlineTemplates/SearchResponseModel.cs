namespace UPSClient_PCL.Models.OnlineTemplates
{
    public class SearchResponseModel
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string MppUrl { get; set; }
        public string ImageUrl { get; set; }
    }
}
