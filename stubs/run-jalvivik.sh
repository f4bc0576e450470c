#!/usr/bin/env bash
# Builds JalviVik and starts it with the stand-ins from stubs/: the portal and reflector
# stand-in on 127.0.0.1:$PORTAL_PORT (8090), the stand-in cameras of $JALVIVIK_CAMERAS, a
# browser stand-in that prints the URLs it is given, and xvfb-run when no display is set.
# Settings and the log of these runs stay in .run/ (delete it for a first start again).
# Closing JalviVik (File > Exit) or Ctrl+C stops the stand-ins too.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${PORTAL_PORT:-8090}
export JALVIVIK_CAMERAS="${JALVIVIK_CAMERAS-Creative WebCam Live! Motion;Stand-in Webcam}"

dotnet build JalviVik.sln -nologo -v quiet
out=JalviVik/bin/Debug/net48
run=$PWD/.run
mkdir -p "$run/bin"
export XDG_CONFIG_HOME="$run/config" XDG_DATA_HOME="$run/data"
printf '#!/bin/sh\necho "browser: $*"\n' > "$run/bin/IExplore.exe"
chmod +x "$run/bin/IExplore.exe"
export PATH="$run/bin:$PATH"

# The exe's config points the portal settings at the stand-in; the shipped defaults stay in
# Settings.Designer.cs.
config="$out/JalviVik.exe.config"
sed -i -e '/<configSections>/,/<\/configSections>/d' -e '/<applicationSettings>/,/<\/applicationSettings>/d' "$config"
group='System.Configuration.ApplicationSettingsGroup, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089'
section='System.Configuration.ClientSettingsSection, System, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089'
SETTINGS="  <configSections>
    <sectionGroup name=\"applicationSettings\" type=\"$group\">
      <section name=\"JalviVik.Properties.Settings\" type=\"$section\" />
    </sectionGroup>
  </configSections>
  <applicationSettings>
    <JalviVik.Properties.Settings>
      <setting name=\"RENRIRO_CO_UK\" serializeAs=\"String\"><value>127.0.0.1:$port</value></setting>
      <setting name=\"RENRIRO_COM\" serializeAs=\"String\"><value>127.0.0.1:$port</value></setting>
    </JalviVik.Properties.Settings>
  </applicationSettings>" awk '{ print } /<configuration>/ { print ENVIRON["SETTINGS"] }' "$config" > "$config.new"
mv "$config.new" "$config"

mono stubs/PortalServer/bin/Debug/net48/PortalServer.exe "$port" &
trap 'kill $! 2>/dev/null || true' EXIT
sleep 1
if [ -n "${DISPLAY:-}" ]; then
  mono "$out/JalviVik.exe"
else
  echo "No DISPLAY: JalviVik runs on a display of its own under xvfb-run"
  xvfb-run -a mono "$out/JalviVik.exe"
fi
