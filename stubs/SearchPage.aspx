<%-- Stand-in for the maker's generic search page (not the real framework): the grid grdSearch of SearchApplet. --%>
<%@ Page Language="c#" %>
<%@ Register TagPrefix="wx" Namespace="Welririx.UI.Web.Controls" Assembly="Welririx.Framework" %>
<wx:Grid id="grdSearch" runat="server" />
