// Stand-in for the outside Security library: Admin_Left_KSCT.aspx.cs imports its namespace and calls nothing
// from it, so the empty namespace is all that the compiler needs.
namespace Security { }
