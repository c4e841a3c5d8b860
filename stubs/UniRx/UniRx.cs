// Stand-in for UniRx (Reactive Extensions for Unity): what the game uses of it, Subscribe on an IObservable,
// is served by System.Reactive (System.ObservableExtensions); this only gives the namespace that the game imports.
namespace UniRx
{
}
