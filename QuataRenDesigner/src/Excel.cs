// Notify.cs imports QuataRen.Excel; nothing of it is used, so the namespace only has to exist.
namespace QuataRen.Excel
{
}
