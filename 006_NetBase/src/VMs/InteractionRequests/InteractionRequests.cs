// NetBase.VMs.InteractionRequests: LibraryVM imports this namespace but uses none of its
// members, so it is declared here without any (written for this part).
namespace NetBase.VMs.InteractionRequests
{
}
