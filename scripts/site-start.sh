#!/usr/bin/env bash
# Starts the configuration site (010): MariaDB (scripts/db-start.sh), the License Manager stand-in, and nginx in front of
# fastcgi-mono-server4, all on 127.0.0.1. The built site is copied to <install>/Config (the install layout the site
# writes: Config/Web.config, Config/Config.xml, Config/Logs, Forms/Web.config, Forms/API/Web.config,
# Forms/bin/RoutingEngineServiceHost.exe.config, the notification hub's and master's config files under Notification);
# its Web.config is copied once (the database wizard writes it), with InstallPath and the ports set. Idempotent: what
# already runs is left running, and the License Manager stand-in is started only when none answers on its port (the
# routing service's start runs one). rm -rf run/site resets it.
# Settings: FORMS_SITE_PORT (8080), FORMS_FASTCGI_PORT (site port + 1), FORMS_LM_PORT (5048), FORMS_DB_PORT (3306) and the other db-start.sh settings.
set -euo pipefail
cd "$(dirname "$0")/.."
ROOT="$PWD"; PORT="${FORMS_SITE_PORT:-8080}"; LM_PORT="${FORMS_LM_PORT:-5048}"; FCGI_PORT="${FORMS_FASTCGI_PORT:-$((PORT + 1))}"; DB_PORT="${FORMS_DB_PORT:-3306}"
RUN="$ROOT/run/site"; INSTALL="$RUN/install"; SITE="$INSTALL/Config"
export MONO_IOMAP=all
bash scripts/db-start.sh
[ -f 010_FormsConfig/bin/FormsConfig.dll ] || dotnet build 010_FormsConfig/FormsConfig.csproj -nologo -v:q -clp:ErrorsOnly
[ -f stubs/LicenseManagerServer/bin/Debug/LicenseManagerServer.exe ] || dotnet build stubs/LicenseManagerServer/LicenseManagerServer.csproj -nologo -v:q -clp:ErrorsOnly
mkdir -p "$SITE/bin" "$SITE/Logs" "$INSTALL/Forms/bin" "$INSTALL/Forms/API" "$INSTALL/Temp" "$INSTALL/Licenses" "$INSTALL/Forms/SQL" "$RUN/nginx" \
  "$INSTALL/Notification/Hub" "$INSTALL/Notification/Service"
cp 010_FormsConfig/bin/*.dll 010_FormsConfig/Global.asax "$SITE/" 2>/dev/null; mv -f "$SITE"/*.dll "$SITE/bin/"
# Mono 6.8 aborts in Assembly.GetTypes on WebDriverBiDi.dll (PuppeteerSharp's, for the PDF export, which the site doesn't
# run) when MVC scans bin for controllers: the site goes without it.
rm -f "$SITE/bin/WebDriverBiDi.dll"
rm -rf "$SITE/Views"; cp -r 010_FormsConfig/Views "$SITE/Views"
if [ ! -f "$SITE/Web.config" ]; then
  sed -e "s|key=\"InstallPath\" value=\"[^\"]*\"|key=\"InstallPath\" value=\"$INSTALL\"|" -e "s|port=3306;|port=$DB_PORT;|" \
      -e "s|127.0.0.1:5048/|127.0.0.1:$LM_PORT/|g" 010_FormsConfig/Web.config > "$SITE/Web.config"
fi
plain='<?xml version="1.0" encoding="utf-8"?>
<configuration>
  <appSettings />
  <connectionStrings />
  <system.web>
    <authentication mode="Forms"><forms /></authentication>
    <httpRuntime />
  </system.web>
</configuration>'
# The wizard's create runs the schema from the install's Forms/SQL folder.
cp db/schema.sql "$INSTALL/Forms/SQL/schema.sql"
# Forms/Web.config names the push notification server (the stand-in's address), which the site's repository tab shows
# and its notification test opens with the binding of that name.
push='  <system.serviceModel>
    <bindings><netTcpBinding><binding name="PushNotificationBinding"><security mode="None" /></binding></netTcpBinding></bindings>
    <client>
      <endpoint address="net.tcp://127.0.0.1:8734/lfpushnotification" binding="netTcpBinding" bindingConfiguration="PushNotificationBinding" contract="Obnevio.PushNotificationService.SharedContracts.IPushNotificationService" />
    </client>
  </system.serviceModel>
</configuration>'
[ -f "$INSTALL/Forms/Web.config" ] || printf '%s\n' "${plain%</configuration>}$push" > "$INSTALL/Forms/Web.config"
for f in Forms/API/Web.config Forms/bin/RoutingEngineServiceHost.exe.config; do
  [ -f "$INSTALL/$f" ] || printf '%s\n' "$plain" > "$INSTALL/$f"
done
# The notification service's settings that the site's notification tab edits: the master's hub address, the hub's
# database.
hub="$INSTALL/Notification/Hub/Obnevio.PushNotificationService.Hub.Host.exe.config"
master="$INSTALL/Notification/Service/Obnevio.PushNotificationService.Master.Host.exe.config"
[ -f "$hub" ] || printf '%s\n' '<?xml version="1.0" encoding="utf-8"?>' '<configuration>' '  <appSettings />' '  <connectionStrings />' '</configuration>' > "$hub"
[ -f "$master" ] || printf '%s\n' '<?xml version="1.0" encoding="utf-8"?>' '<configuration>' '  <appSettings>' '    <add key="HubAddress" value="" />' '  </appSettings>' '</configuration>' > "$master"
alive() { [ -f "$1" ] && kill -0 "$(cat "$1")" 2>/dev/null; }
if ! alive "$RUN/lm.pid" && ! (exec 3<>"/dev/tcp/127.0.0.1/$LM_PORT") 2>/dev/null; then
  # The stand-in runs until its standard input closes: it reads from a sleep that this script leaves running.
  (sleep infinity 2>/dev/null | mono stubs/LicenseManagerServer/bin/Debug/LicenseManagerServer.exe "$LM_PORT" > "$RUN/lm.log" 2>&1 & echo $! > "$RUN/lm.pid")
fi
if ! alive "$RUN/fastcgi.pid"; then
  # The wizard's save writes Config/Web.config, the site's own; the site reads its database from Config/Config.xml, so it
  # is not reloaded mid-request (Mono's file watcher off).
  (cd "$SITE" && MONO_MANAGED_WATCHER=disabled nohup mono /usr/lib/mono/4.5/fastcgi-mono-server4.exe --applications=/:"$SITE" --socket=tcp:127.0.0.1:$FCGI_PORT \
     > "$RUN/fastcgi.log" 2>&1 & echo $! > "$RUN/fastcgi.pid")
fi
cat > "$RUN/nginx/nginx.conf" <<CONF
pid $RUN/nginx/nginx.pid;
error_log $RUN/nginx/error.log;
events {}
http {
  access_log $RUN/nginx/access.log;
  client_body_temp_path $RUN/nginx/body; fastcgi_temp_path $RUN/nginx/fastcgi; proxy_temp_path $RUN/nginx/proxy;
  uwsgi_temp_path $RUN/nginx/uwsgi; scgi_temp_path $RUN/nginx/scgi;
  server {
    listen 127.0.0.1:$PORT;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      root $SITE;
    }
  }
}
CONF
alive "$RUN/nginx/nginx.pid" || nginx -c "$RUN/nginx/nginx.conf" -p "$RUN/nginx" 2>/dev/null </dev/null
echo "Configuration site: http://127.0.0.1:$PORT/Configuration/Configuration"
