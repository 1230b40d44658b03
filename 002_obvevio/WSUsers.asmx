<%@ WebService Language="C#" Class="obvevio.WSUsers" %>
