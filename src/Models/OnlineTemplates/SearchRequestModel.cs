namespace UPSClient_PCL.Models.OnlineTemplates
{
    public class SearchRequestModel
    {
        public string Query { get; set; }

        public int Priority { get; set; }
    }
}
