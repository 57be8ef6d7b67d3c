<%@ Page Language="C#" %>
<script runat="server">
protected void Page_Load(object sender, EventArgs e) { GALDALIA.EvbeVexGeneratorTrial.WebQrcodeResponse.GenerateBarcode(Request, Response); }
</script>