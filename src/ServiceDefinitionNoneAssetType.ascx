<%@ Control Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:GroupArea id="gagrdQuantityField" runat="server" Title="Quantity Fields">
  <wx:Grid id="grdQuantityField" runat="server" PrimaryColumn="gcPrimaryKey">
    <wx:GridColumn id="gcDisplayOrder" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcPrimaryKey" runat="server" HideAlways="true" />
    <wx:GridColumn id="gcTitle" runat="server" Header="Title" />
    <wx:GridColumn id="gcDescription" runat="server" Header="Description" />
    <wx:GridColumn id="gcContents" runat="server" Header="Contents" />
  </wx:Grid>
</wx:GroupArea>
