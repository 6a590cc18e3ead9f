namespace App.Http {
internal class AssemblyInfoAttribute : System.Attribute {
public AssemblyInfoAttribute(string str) {
}
}
}
