#!/bin/bash
# Starts SSMSettingTool under Mono with the stand-in sensor (stubs/SensorSimulator) in place of the USB sensor.
#
#   stubs/start.sh [PORT] [key=value ...]
#
# PORT (default 50505) is the loopback port of the stand-in; key=value are the stand-in's options
# (id= ip= url= fw= wver= type= dir= currents= ap=, see stubs/SensorSimulator/SimulatedSensor.cs).
# Without options the stand-in is an unset sensor.
#
# - builds the solution when an exe is missing or older than its sources
# - starts the stand-in on 127.0.0.1:PORT; its output goes to $TMPDIR/SensorSimulator.PORT.log and its
#   standard input is the fifo $TMPDIR/SensorSimulator.PORT.in (echo unplug|plug|bsl > that fifo)
# - writes DebugFrame.config (DebugFrameUrl) beside SSMSettingTool.exe, removed again at the end
# - writes the initial settings file (ConstValue.AppDataPath + IniFileName) where none exists, with the
#   stand-in's id= and ip= (or ABCDEF123456 / 192168001010) and url= (or example.com)
# - runs MONO_IOMAP=all mono src/bin/Debug/net48/SSMSettingTool.exe and stops the stand-in when it exits
set -e

ROOT=$(cd "$(dirname "$0")/.." && pwd)
PORT=50505
if [[ "$1" =~ ^[0-9]+$ ]]; then
    PORT=$1
    shift
fi

TOOL_DIR=$ROOT/src/bin/Debug/net48
TOOL=$TOOL_DIR/SSMSettingTool.exe
SIM=$ROOT/stubs/SensorSimulator/bin/Debug/net48/SensorSimulator.exe
TMP=${TMPDIR:-/tmp}
FIFO=$TMP/SensorSimulator.$PORT.in
LOG=$TMP/SensorSimulator.$PORT.log
DEBUG_CONFIG=$TOOL_DIR/DebugFrame.config

# sources of $1 newer than the file $2
newer_sources() {
    find "$1" \( -name bin -o -name obj \) -prune -o \
        \( -name '*.cs' -o -name '*.csproj' -o -name '*.resx' \) -newer "$2" -print -quit
}

if [ ! -f "$TOOL" ] || [ ! -f "$SIM" ] || [ "$ROOT/src/App.config" -nt "$TOOL.config" ] \
    || [ -n "$(newer_sources "$ROOT/src" "$TOOL")" ] || [ -n "$(newer_sources "$ROOT/stubs" "$SIM")" ]; then
    echo "building SSMSettingTool.sln ..."
    dotnet build "$ROOT/SSMSettingTool.sln" -c Debug -v q -nologo
fi

# the initial settings file: same sensor ID and server address as the stand-in
ID=ABCDEF123456
IP=192168001010
URL=example.com
for arg in "$@"; do
    case $arg in
        id=*) ID=${arg#id=} ;;
        ip=*) IP=${arg#ip=} ;;
        url=*) URL=${arg#url=} ;;
    esac
done
INI_NAME=$(sed -n 's/.*key="IniFileName" value="\([^"]*\)".*/\1/p' "$ROOT/src/App.config")
INI_DIR="${XDG_CONFIG_HOME:-$HOME/.config}/SSMSettingTool/PVセンサー設置ツール(施工業者様用)"
if [ ! -f "$INI_DIR/$INI_NAME" ]; then
    mkdir -p "$INI_DIR"
    printf '%s\n' "SSMSettingTool" "A" "$ID" "${IP:0:3}.${IP:3:3}.${IP:6:3}.${IP:9:3}" "$URL" > "$INI_DIR/$INI_NAME"
    echo "wrote $INI_DIR/$INI_NAME"
fi

SIM_PID=
cleanup() {
    if [ -n "$SIM_PID" ]; then
        kill "$SIM_PID" 2>/dev/null || true
        wait "$SIM_PID" 2>/dev/null || true
    fi
    rm -f "$FIFO" "$DEBUG_CONFIG"
}
trap cleanup EXIT
trap 'exit 130' INT TERM

# the stand-in; the fifo is opened read-write so it never sees the end of its input
rm -f "$FIFO"
mkfifo "$FIFO"
mono "$SIM" "$PORT" "$@" 0<>"$FIFO" >"$LOG" 2>&1 &
SIM_PID=$!
for i in $(seq 50); do
    if grep -q "tcp://" "$LOG" 2>/dev/null; then
        break
    fi
    if ! kill -0 "$SIM_PID" 2>/dev/null; then
        cat "$LOG"
        SIM_PID=
        exit 1
    fi
    sleep 0.2
done
echo "stand-in sensor on tcp://127.0.0.1:$PORT/DebugFrameData (output: tail -f $LOG)"
echo "USB events: echo unplug > $FIFO   (or plug, bsl)"

cat > "$DEBUG_CONFIG" <<EOF
<?xml version="1.0" encoding="utf-8"?>
<appSettings>
  <add key="DebugFrameUrl" value="tcp://127.0.0.1:$PORT/DebugFrameData" />
</appSettings>
EOF

cd "$ROOT"
set +e
MONO_IOMAP=all mono src/bin/Debug/net48/SSMSettingTool.exe
exit $?
