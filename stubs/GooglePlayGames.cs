// Stand-in for Google Play Games (GooglePlayGames): the namespace alone, since nothing in it is called.
namespace GooglePlayGames { }
