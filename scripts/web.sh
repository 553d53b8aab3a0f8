#!/bin/bash
# Serves the web root (SITE_DIR, default <root>/site) with fastcgi-mono-server4 on 127.0.0.1:9001 behind nginx on 127.0.0.1:8080
# with /sms answering "OK" as the SMS gateway (logged in nginx/sms.log) and an SMTP server on 127.0.0.1:2525 printing
# received mail to smtp.log (FCGI_PORT, WEB_PORT, SMTP_PORT and RUN_DIR set other ports and another state folder).
set -e
ROOT=$(cd "$(dirname "$0")/.." && pwd)
SITE=$(realpath -m "${SITE_DIR:-$ROOT/site}")
RUN=${RUN_DIR:-$ROOT/.run}
PORT=${WEB_PORT:-8080}
FPORT=${FCGI_PORT:-9001}
SPORT=${SMTP_PORT:-2525}
NG=$RUN/nginx
URL=http://127.0.0.1:$PORT/Default.aspx

alive() { [ -f "$1" ] && kill -0 "$(cat "$1" 2>/dev/null)" 2>/dev/null; }

stop_pid() {
    alive "$1" && kill "$(cat "$1")"
    for i in $(seq 50); do alive "$1" || break; sleep 0.2; done
    alive "$1" && kill -9 "$(cat "$1")"
    rm -f "$1"
}

start() {
    mkdir -p "$RUN/tmp" "$NG/tmp"
    if ! alive "$RUN/fastcgi.pid"; then
        HOME=$RUN/tmp TMPDIR=$RUN/tmp MONO_IOMAP=all setsid nohup mono /usr/lib/mono/4.5/fastcgi-mono-server4.exe \
            /socket=tcp:127.0.0.1:$FPORT /applications=/:"$SITE" /logfile="$RUN/fastcgi.log" /loglevels=Standard \
            >"$RUN/fastcgi.out" 2>&1 </dev/null &
        echo $! >"$RUN/fastcgi.pid"
    fi
    alive "$RUN/smtp.pid" || { setsid nohup /usr/bin/python3 -u -m aiosmtpd -n -l 127.0.0.1:$SPORT >>"$RUN/smtp.log" 2>&1 </dev/null & echo $! >"$RUN/smtp.pid"; }
    cat >"$NG/nginx.conf" <<EOF
worker_processes 1;
daemon on;
master_process on;
pid $NG/nginx.pid;
error_log $NG/error.log;
events { worker_connections 256; }
http {
    include /etc/nginx/mime.types;
    access_log $NG/access.log;
    client_body_temp_path $NG/tmp/body;
    fastcgi_temp_path $NG/tmp/fastcgi;
    proxy_temp_path $NG/tmp/proxy;
    uwsgi_temp_path $NG/tmp/uwsgi;
    scgi_temp_path $NG/tmp/scgi;
    client_max_body_size 50m;
    fastcgi_read_timeout 300s;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        index Default.aspx;
        location = / { return 302 /Default.aspx; }
        location = /sms { access_log $NG/sms.log; return 200 "OK"; }
        location ~* \.(png|jpe?g|gif|bmp|ico|svg|css|js|map|woff2?|ttf|eot|html?|txt|pdf|xlsx?|csv)$ { try_files \$uri @mono; }
        location / { try_files /nonexistent @mono; }
        location @mono {
            fastcgi_pass 127.0.0.1:$FPORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
EOF
    alive "$NG/nginx.pid" || nginx -p "$NG" -c "$NG/nginx.conf" -e "$NG/error.log"
    for i in $(seq 180); do
        code=$(curl -s -o /dev/null -m 120 -w '%{http_code}' "$URL" || true)
        case $code in 000|502|503|504) sleep 1 ;; *) break ;; esac
    done
    [ "$code" = 200 ] || echo "warning: $URL answered $code (see $RUN/fastcgi.log, $RUN/fastcgi.out, $NG/error.log)" >&2
    echo "$URL"
}

case $1 in
    start) start ;;
    stop) stop_pid "$NG/nginx.pid"; stop_pid "$RUN/fastcgi.pid"; stop_pid "$RUN/smtp.pid" ;;
    status)
        alive "$RUN/fastcgi.pid" && echo "fastcgi-mono-server4 running ($(cat "$RUN/fastcgi.pid"))" || echo "fastcgi-mono-server4 stopped"
        alive "$NG/nginx.pid" && echo "nginx running ($(cat "$NG/nginx.pid"))" || echo "nginx stopped"
        alive "$RUN/smtp.pid" && echo "aiosmtpd running ($(cat "$RUN/smtp.pid"))" || echo "aiosmtpd stopped" ;;
    *) echo "usage: $0 start|stop|status" >&2; exit 2 ;;
esac
