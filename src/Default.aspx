<%@ Page Language="C#" CodeBehind="Default.aspx.cs" Inherits="SunsetSunrise.sunset_sunrise" %>
<%@ Import Namespace="MySql.Data.MySqlClient" %>
<!DOCTYPE html>
<html>
<head><title>Sunrise and sunset</title></head>
<body>
<form id="form1" runat="server">
<%
    string[] location = Get_Data("SELECT time_zone, country_code, latitude, longitude FROM ip_locations WHERE @ip BETWEEN ip_from AND ip_to",
        new MySqlParameter("@ip", ip_to_number(Request.UserHostAddress)));
    c_sunset_sunrise(Convert.ToDouble(location[3]), Convert.ToDouble(location[2]));
    double offset = TimeSpan.Parse(location[0].TrimStart('+')).TotalHours;
    DateTime today = DateTime.UtcNow.AddHours(offset);
    double sunrise = calculate(today, 1, offset), sunset = calculate(today, 0, offset);
%>
<p>Country: <%: location[1] %> (latitude <%: location[2] %>, longitude <%: location[3] %>)</p>
<% if (!double.IsNaN(sunrise)) { %><p>Sunrise: <%= convert_to_hour(sunrise) %></p><% } %>
<% if (!double.IsNaN(sunset)) { %><p>Sunset: <%= convert_to_hour(sunset) %></p><% } %>
</form>
</body>
</html>
