CREATE DATABASE IF NOT EXISTS ip2location;
USE ip2location;
CREATE TABLE IF NOT EXISTS ip_locations (
  ip_from INT UNSIGNED NOT NULL,
  ip_to INT UNSIGNED NOT NULL,
  country_code CHAR(2) NOT NULL,
  latitude DOUBLE NOT NULL,
  longitude DOUBLE NOT NULL,
  time_zone VARCHAR(6) NOT NULL,
  PRIMARY KEY (ip_from, ip_to)
);
