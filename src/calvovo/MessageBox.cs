// Imported by MissionInfoScript; nothing in it is used.
namespace calvovo.MessageBox
{
}
