// Stand-in for two plugin namespaces the game's scripts name in using directives only: the
// REST client kit (p31.com.restkit.clients) and the party gaming platform (PartyGamingPlatform).
// Nothing from them is used, so they are empty.
namespace p31.com.restkit.clients
{
}

namespace PartyGamingPlatform
{
}
