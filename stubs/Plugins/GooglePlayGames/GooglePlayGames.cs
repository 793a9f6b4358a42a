// Stands in for the Google Play Games plugin: only the namespace that the scripts' using directive needs.
namespace GooglePlayGames
{
}
