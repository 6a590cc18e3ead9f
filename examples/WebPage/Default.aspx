<%@ Page CodeBehind="WebPage.dll" Inherits="WebPage.Default" AutoEventWireup="true" %>
<!DOCTYPE html>
<html>
  <body>
    <h1>MitaZaCF.Web</h1>
    <asp:Label runat="server" />
  </body>
</html>
