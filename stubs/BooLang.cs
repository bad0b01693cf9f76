// Stand-in for the Boo.Lang namespace that GameManager imports: nothing from it is used, and the
// package is not served, so the namespace is empty. src/ compiles this file too, since an empty
// namespace does not reach other assemblies.
namespace Boo.Lang {}
