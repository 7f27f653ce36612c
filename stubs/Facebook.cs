// Stand-in for the Facebook SDK: Bird.cs imports it and uses nothing from it.
namespace Facebook.Unity { }
