// 资源命名空间 (GodBLL 有 using dradevan.Resource; 其中没有用到的类型)
namespace dradevan.Resource
{
}
