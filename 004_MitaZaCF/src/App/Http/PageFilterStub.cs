namespace App.Http {
internal sealed partial class PageFilterStub : MitaZaCF.Web.UI.PageParserFilter {
public PageFilterStub() {
}
}
}
