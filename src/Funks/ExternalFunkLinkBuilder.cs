namespace UPSClient_PCL.Funks
{
    public static class ExternalFunkLinkBuilder
    {
        public static string GetLink(int id)
        {
            return $"https://www.planner-help.example/hfunks/RedirectToFunk.aspx?id={id}";
        }
    }
}
