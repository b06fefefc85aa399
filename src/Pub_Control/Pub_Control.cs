//公共控件命名空间：本模块只引用它，不使用其中的类型
namespace Pub_Control
{
}
