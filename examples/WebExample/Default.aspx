<%@ Page Language="C#" %>
<%@ Register TagPrefix="bc" Namespace="GALDALIA.EvbeVexGeneratorTrial" Assembly="GALDALIA.EvbeVexGeneratorTrial" %>
<html>
<head><title>GALDALIA web barcode controls</title></head>
<body>
<p>EAN-13 (BCWebEan13)</p>
<bc:BCWebEan13 ID="ean13" runat="server" SetData="400638133393" SetImageFormat="Png" />
<p>Code 39 (BCWebCode39)</p>
<bc:BCWebCode39 ID="code39" runat="server" SetData="CODE 39" SetImageFormat="Png" />
<p>Interleaved 2 of 5 (BCWeb1DBarcode)</p>
<bc:BCWeb1DBarcode ID="linear" runat="server" SetType="Interleaved25" SetData="12345678" SetImageFormat="Png" />
<p>QR Code (BCWebQrcode)</p>
<bc:BCWebQrcode ID="qrcode" runat="server" SetData="HELLO WORLD 2D" SetImageFormat="Png" />
<p>PDF417 (Pdf417WebControl)</p>
<bc:Pdf417WebControl ID="pdf417" runat="server" SetData="HELLO WORLD 2D" SetImageFormat="Png" />
<p>UPC-E (BCWebUpce)</p>
<bc:BCWebUpce ID="upce" runat="server" SetData="123456" SetImageFormat="Png" />
<p>Image pages without a control:
<a href="GALDALIA.EvbeVexGeneratorTrial.Planet.aspx?Data=12345678901&amp;BarWidth=2&amp;ImageFormat=png">Planet</a>,
<a href="GALDALIA.EvbeVexGeneratorTrial.Ean8.aspx?Data=9638507&amp;ImageFormat=png">EAN-8</a>,
<a href="GALDALIA.EvbeVexGeneratorTrial.Datamatrix.aspx?Data=HELLO+WORLD+2D&amp;ModuleSize=6&amp;ImageFormat=png">Data Matrix</a>,
<a href="GALDALIA.EvbeVexGeneratorTrial.Code128.aspx?Data=Code+128&amp;ImageFormat=png">Code 128</a></p>
</body>
</html>
