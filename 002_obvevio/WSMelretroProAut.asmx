<%@ WebService Language="C#" Class="obvevio.WSMelretroProAut" %>
