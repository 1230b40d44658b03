<%@ WebService Language="C#" Class="obvevio.WSDocSeg" %>
