/*
 * Plain data holder whose fields UpdateFromModel shows in the browser labels.
 */
namespace DbExt
{
    public class DbBrowserModel
    {
        public string status;
        public string login;
    }
}
