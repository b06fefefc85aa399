/*
 * Connects through the connection string named K3 in the application configuration.
 */
namespace SQLHelper
{
    /// <summary>K3 数据库的连接（默认与本模块同库）</summary>
    public class ClsCNK3 : ClsSqlHelper
    {
        public ClsCNK3() : base("K3") { }
    }
}
