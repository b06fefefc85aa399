/*
 * Connects through the connection string named SelM in the application configuration.
 */
namespace SQLHelper
{
    /// <summary>本模块数据库的连接</summary>
    public class ClsCN : ClsSqlHelper
    {
        public ClsCN() : base("SelM") { }
    }
}
